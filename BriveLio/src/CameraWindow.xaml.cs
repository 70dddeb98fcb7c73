/*
 * Hosts a camera preview that attaches to the first camera found at construction and lets the user
 * take a still into Photo, shown as the background of a border. Construction errors are kept in
 * ExceptionFound instead of being thrown, so the caller can check them after creating the window.
 * Closing releases the camera.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Drawing.Imaging;
using Camera_NET;
using BriveLio.Utils.Camera;
using System.Drawing;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for CameraWindow.xaml
    /// </summary>
    public partial class CameraWindow : Window
    {
        public CameraWindow()
        {
            InitializeComponent();
            try {
                CameraChoice device = new CameraChoice();
                device.UpdateDeviceList();

                // With no camera found, nothing is attached and Capture returns at once.
                if (device.Devices.Count > 0)
                {
                    // First attempt to connect to the first camera in the system.
                    System.Runtime.InteropServices.ComTypes.IMoniker camera = device.Devices[0].Mon;
                    this.cameraControl.CameraControl.SetCamera(camera, null);
                }
            }
            catch (Exception err)
            {
                this.ExceptionFound = err;
            }
        }

        public System.Drawing.Image Photo { get; set; }

        /// <summary>
        /// Null unless finding or attaching the camera threw in the constructor.
        /// </summary>
        public Exception ExceptionFound { get; set; }

        /// <summary>
        /// Captures the photo, puts it in the variable Photo and shows it in the picture border.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Capture_Click(object sender, RoutedEventArgs e)
        {
            // No camera attached means no snapshot; Photo keeps its previous value.
            if (!this.cameraControl.CameraControl.CameraCreated)
            {
                return;
            }
            try
            {
                // Photo is replaced with the snapshot even when that is null; the border only
                // changes for a non-null image.
                this.Photo = cameraControl.CameraControl.SnapshotSourceImage();

                if (Photo != null)
                {
                    Border_Pic.Background = new ImageBrush(Helper.GetImageStream(Photo));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error while getting a snapshot");
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }



        private void Window_Closed(object sender, EventArgs e)
        {
            this.cameraControl.CameraControl.CloseCamera();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.cameraControl.CameraControl.CloseCamera();
            this.Close();
        }

 
    }
}
