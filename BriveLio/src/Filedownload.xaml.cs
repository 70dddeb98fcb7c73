/*
 * Downloads an update file: the source box starts with the URL stored on the first device row, and
 * the target box with a file of the same name under the user's AppData update folder. Both can be
 * changed through file dialogs. Starting creates the target folder, then runs an asynchronous
 * WebClient download whose progress events drive the bar and text, and a successful finish closes
 * the window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Net;
using BriveLio.Utils;
using System.ComponentModel;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for Filedownload.xaml
    /// </summary>
    public partial class Filedownload : Window
    {
        public Filedownload()
        {
            InitializeComponent();
            SoldarixClientDBEntities entity = new SoldarixClientDBEntities();
            txtDownloadFrom.Text = entity.tblDevices.First().software_version_url;
            // The file name is the last path segment, e.g. a URL ending in "/Setup.msi" gives
            // Setup.msi, saved as %AppData%\Soldarix\Update\BriveLio\Setup.msi after expansion.
            string fileName = Path.GetFileName(txtDownloadFrom.Text);

            var downloadLocation = MiscFunctions.ExpandPath(@"%AppData%\Soldarix\Update\BriveLio\");
            txtDownloadTo.Text = downloadLocation + fileName;
        }

        private void btnClick_StartDownload(object sender, RoutedEventArgs e)
        {
            using (WebClient wc = new WebClient())
            {
                try
                {
                    string downloadDirectory = Path.GetDirectoryName(txtDownloadTo.Text);
                    // The folder must exist before the download starts; if creating it fails, no
                    // download is attempted.
                    MiscFunctions.CreateFolder(downloadDirectory);
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Error: Unable to proceed with download - Exception: " + exception.Message);
                    return;
                }
                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
                wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadCompleted);	  // Handle the completed event
                // DownloadFileAsync returns at once; progress and the result arrive through the
                // two handlers wired above.
                wc.DownloadFileAsync(new System.Uri(txtDownloadFrom.Text), txtDownloadTo.Text);
            }
        }


        private void wc_DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A failed download is reported and the window stays open for another try.
            if (e.Error != null)
            {
                MessageBox.Show("Error: Download failed - Exception: " + e.Error.Message);
                return;
            }
            MessageBox.Show("Download Complete");
            this.Close(); 
        }

        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            ProgressBar.Value = e.ProgressPercentage;
            // TotalBytesToReceive is -1 when the server sends no length.
            txtDownloadProgress.Text = string.Format("Downloading {0} of {1} ({2}%)", e.BytesReceived, e.TotalBytesToReceive, e.ProgressPercentage);
        }

        private void btnClick_BrowseDownloadSource(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            // A local file chosen here becomes the source, and the Uri built from it at start is a
            // file URI.
            if (dialog.ShowDialog(this) == true)
                txtDownloadFrom.Text = dialog.FileName;
        }

        private void btnClick_BrowseDownloadDestination(object sender, RoutedEventArgs e)
        {
            // The dialog starts from the current name; cancelling leaves it unchanged.
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.FileName = txtDownloadTo.Text;
            if (dialog.ShowDialog(this) == true)
                txtDownloadTo.Text = dialog.FileName;
        }

        private void btnClick_Close(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
