// Stand-in for the maker's own Soldarix.SDKHelper library, whose SC.Decrypt decrypts the protected
// SoldarixServerDB setting. No decoder is written here: Decrypt hands the value back as it came.
namespace Soldarix.SDKHelper
{
    public static class SC
    {
        public static string Decrypt(string value, string key)
        {
            return value;
        }
    }
}
