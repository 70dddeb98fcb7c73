/*
 * A WPF dialog that enrolls a fingerprint for UserId. Clicking OK creates a telbenor reader and
 * checks that the USB scanner exists, then subscribes telbenor_Status to the reader's Status event
 * and runs the USB enrollment. When Net2 is connected, it then adds a card for the same id. Status
 * callbacks swap the instruction panel for the scan image and show the captured bitmap.
 * DialogResult becomes true after success or skip, and false on back; a failure keeps the window
 * open with the instructions restored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BriveLio.Utils;


namespace BriveLio
{
    /// <summary>
    /// Interaction logic for RegisterFP.xaml
    /// </summary>
    public partial class RegisterFP : Window
    {

        /// <summary>
        /// A new reader is created on each OK click, and telbenor_Status reads its bitmap from the
        /// instance made by the current click.
        /// </summary>
        telbenor fp_reader;
        /// <summary>
        /// Passed unchanged to both EnrollviaUSB and Net2.AddCard, so the caller must set it before
        /// OK is clicked.
        /// </summary>
        public int UserId { get; set; }
        public string UserName { get; set; }

        internal void Initialize()
        {

        }

        public RegisterFP()
        {
            InitializeComponent();
        }

        ~RegisterFP()
        {
        }



        /// <summary>
        /// Setting DialogResult is only valid when the window was opened with ShowDialog; otherwise
        /// WPF throws InvalidOperationException.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Dispatcher.Invoke takes a Delegate, so each lambda below is wrapped in this
        /// parameterless delegate type.
        /// </summary>
        delegate void InlineDelegate();
        private void telbenor_Status(telbenor.StatusType ty, EventArgs e)
        {
            switch (ty)
            {
                case telbenor.StatusType.Start:
                    this.lblScan.Content = "Place right index finger on sensor";
                    this.pnlSteps.Visibility = System.Windows.Visibility.Collapsed;
                    this.imgFP.Visibility = System.Windows.Visibility.Visible;
                    // Enrollment runs on the UI thread inside the click handler, so a synchronous
                    // Invoke at Input priority lets pending higher-priority dispatcher work, such
                    // as rendering, run first and the new text and visibility show while the scan
                    // is still blocking.
                    this.imgFP.Dispatcher.Invoke( new InlineDelegate(() => { this.pnlSteps.InvalidateVisual(); this.lblScan.InvalidateVisual(); this.imgFP.InvalidateVisual();}), DispatcherPriority.Input, null);
                    break;
                case telbenor.StatusType.RemoveFinger:
                    this.lblScan.Content = "Remove finger";
                    lblScan.InvalidateVisual();
                    this.imgFP.Dispatcher.Invoke(new InlineDelegate(() => { this.lblScan.InvalidateVisual(); }), DispatcherPriority.Input, null);

                    // The bitmap is fetched at RemoveFinger, after the capture, and replaces the
                    // image shown since Start.
                    this.imgFP.Source = fp_reader.GetBitmap();
                    this.imgFP.InvalidateVisual();
                    this.imgFP.Dispatcher.Invoke(new InlineDelegate(() => { this.imgFP.InvalidateVisual(); }), DispatcherPriority.Input, null);
                    break;
                case telbenor.StatusType.Done:
                    
                    break;
            }

        }


        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Disabled while enrollment blocks so OK cannot be clicked again; it is re-enabled on
            // the missing-scanner return and after the try block.
            btnFinish.IsEnabled = false;
            fp_reader = new telbenor();

            // Check for scanner
            if (telbenor.USBDeviceExist() == false)
            {
                System.Windows.MessageBox.Show("Sorry unable to find the telbeNor (Lumidigm) desktop USB fingerprint enroller, please make sure it is connected to the PC and try again.", "USB Enroller", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                btnFinish.IsEnabled = true;
                return;
            }


            bool success = false;
            // Subscribed before EnrollviaUSB so that Start and RemoveFinger arrive while the
            // enrollment is running.
            fp_reader.Status += new telbenor.StatusHandler(telbenor_Status);

            try
            {
                // Enroll fingerprint via USB
                fp_reader.EnrollviaUSB(UserId);

                // Enroll Users via Net2
                if ( Net2.isConnectedToNet2 )
                {
                    // The Net2 token is added only after the USB enrollment returns without
                    // throwing, so a failed scan never creates a door token. AddCard reports a
                    // false result itself, and the window stays open for another try.
                    success = Net2.AddCard(UserId);
                }
                else
                    throw new ApplicationException("Can't connect to Paxton Net2 for adding user token.");

            }
            catch (Exception ex)
            {
                // This catch also receives the exception thrown when Net2 is not connected, so
                // that case is reported with the same scanning message.
                System.Windows.MessageBox.Show("There was a problem scanning with the following message: " + Environment.NewLine + ex.Message + Environment.NewLine + "Please try again.", "Fingerprint Issue", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                new SoldarixException("FP scan error", ex, false);

                // Restores the instruction layout that the Start status hid, ready for another
                // attempt.
                this.lblScan.Content = "FingerPrint Scanning Steps";
                this.pnlSteps.Visibility = System.Windows.Visibility.Visible;
                this.imgFP.Visibility = System.Windows.Visibility.Collapsed;
                success = false;
            }


            btnFinish.IsEnabled = true;

            // When AddCard returns false without throwing, no message appears and the window stays
            // open.
            if (success == true)
            {
                this.lblScan.Content = "Enrollment complete.";
                System.Windows.MessageBox.Show("User has been successfully enrolled.", "Enrollment", MessageBoxButton.OK, MessageBoxImage.Information);
                this.DialogResult = true;
                this.Close();
            }

        }





        /// <summary>
        /// Returns true just as a successful enrollment does, so the caller cannot tell skip from
        /// success by DialogResult alone.
        /// </summary>
        private void btnSkip_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
