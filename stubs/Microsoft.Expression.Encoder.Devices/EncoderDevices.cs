// Stand-in for the media encoder's device lists (video and audio capture devices): it finds none.
using System.Collections.ObjectModel;

namespace Microsoft.Expression.Encoder.Devices
{
    public enum EncoderDeviceType
    {
        Video,
        Audio
    }

    public class EncoderDevice
    {
        public string Name { get; set; }
    }

    public static class EncoderDevices
    {
        public static Collection<EncoderDevice> FindDevices(EncoderDeviceType type)
        {
            return new Collection<EncoderDevice>();
        }
    }
}
