// Stand-in for the Camera_NET webcam library (a device): one camera is found, and its snapshots
// are a plain grey frame. CameraControlWpf is an empty WPF control that holds the CameraControl.
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;

namespace Camera_NET
{
    public class CameraDevice
    {
        public IMoniker Mon { get; set; }
    }

    public class CameraChoice
    {
        public List<CameraDevice> Devices { get; } = new List<CameraDevice>();

        public void UpdateDeviceList()
        {
            Devices.Clear();
            Devices.Add(new CameraDevice());
        }
    }

    public class CameraControl
    {
        public bool CameraCreated { get; private set; }

        public void SetCamera(IMoniker moniker, object resolution)
        {
            CameraCreated = true;
        }

        public Bitmap SnapshotSourceImage()
        {
            Bitmap frame = new Bitmap(640, 480);
            using (Graphics g = Graphics.FromImage(frame))
            {
                g.Clear(Color.Gray);
            }
            return frame;
        }

        public void CloseCamera()
        {
            CameraCreated = false;
        }
    }
}

namespace Camera_NET.Public
{
    public class CameraControlWpf : System.Windows.Controls.UserControl
    {
        public CameraControl CameraControl { get; } = new CameraControl();
    }
}
