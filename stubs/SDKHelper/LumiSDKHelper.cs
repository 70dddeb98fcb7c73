// Stand-in for the USB fingerprint scanner's SDK helper (a device): opening the scanner and reading
// its configuration do nothing.
namespace SDKHelper
{
    public static class LumiSDKHelper
    {
        public struct LUMI_CONFIG
        {
        }

        public static void OpenScanner()
        {
        }

        public static void GetConfig(ref LUMI_CONFIG config)
        {
        }
    }
}
