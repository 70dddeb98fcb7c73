/*
 * Connects to Net2 at construction and shows the turnstile state on lnkNet2. Opens the other
 * windows as modal dialogs while hiding itself. Runs synchronisation on a BackgroundWorker,
 * started from the Sync button or from a DispatcherTimer whose interval comes from the first
 * tblDevices row. The static IsSyncRunning flag stops a second run until RunWorkerCompleted clears
 * it, and Utils.Sync.ErrCount is shown beside the last-sync time by UpdateSyncInfo. UpdateSyncInfo
 * also creates a default tblPCs row when the device has none, which Window_Loaded then reads for
 * the site name in the title.
 */
using BriveLio.Utils;
using SDKHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Windows.Threading;
using System.Security.Permissions;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// A new instance replaces this one on every Sync run; sync_Status reports through
        /// whichever instance the field holds at that moment.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Static, so the guard covers every MainWindow in the process, not just this one.
        /// </summary>
        private static bool IsSyncRunning = false;
        private DispatcherTimer dispatcherTimer = new DispatcherTimer();
       
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        public MainWindow()
        {
            InitializeComponent();

            AppDomain currentDomain = AppDomain.CurrentDomain;   
            // The handler is added AppDomain-wide, so MyHandler also receives unhandled exceptions
            // raised on worker threads.
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(MyHandler);
  
            InitNet2();

            UpdateSyncInfo();

            if (Properties.Settings.Default.SyncEnabled && string.IsNullOrEmpty(Properties.Settings.Default.ReimportNet2FromDate))
            {
                // sync_freq is in seconds, e.g. 300 gives a five-minute interval. With tblDevices
                // still empty there is none, and no timer is started.
                int? syncfreq = new SoldarixClientDBEntities().tblDevices.Select(d => (int?)d.sync_freq).FirstOrDefault();
                dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                // The interval is syncfreq seconds; the ?? 0 only keeps the TimeSpan valid when no
                // row exists, and in that case the timer is never started.
                dispatcherTimer.Interval = new TimeSpan(0, 0, syncfreq ?? 0);
                if (syncfreq != null)
                    dispatcherTimer.Start();
            }
        }

        /// <summary>
        /// Shows the message, inner exception and stack trace, writes the same details to the log
        /// file, then reports whether the runtime is terminating; it does not prevent termination.
        /// </summary>
        static void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception ex = (Exception)args.ExceptionObject;

            MessageBox.Show("Unhandled exception caught: " + ex.Message + " -- " + ex.InnerException + " -- Stack trace = " + ex.StackTrace);

            MiscFunctions.UpdateLogFile("Unhandled exception caught: " + ex.Message + Environment.NewLine + ex.InnerException + Environment.NewLine + ex.StackTrace);
            MessageBox.Show("Runtime terminating: " + args.IsTerminating);
        }

        private void lnkAdmin_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Admin adminWin = new Admin();
            adminWin.Owner = this;
            // The main window stays hidden while the modal dialog runs; nothing in this method
            // shows it again after ShowDialog returns.
            this.Hide();
            adminWin.ShowDialog();
        }

        private void btnSite_Click(object sender, RoutedEventArgs e)
        {
            Net2.GetTimes();

            Site siteWin = new Site();
            siteWin.Initialize();
            siteWin.Owner = this;
            this.Hide();
            siteWin.ShowDialog();
        }

        private void btnUsers_Click(object sender, RoutedEventArgs e)
        {
            // Any exception from creating, initialising or showing the dialog, including one that
            // escapes ShowDialog, is logged and reported as a save error.
            try
            {
                AddUser usersWin = new AddUser();
                usersWin.Initialize();
                usersWin.Owner = this;
                this.Hide();
                usersWin.ShowDialog();
            }
            catch (Exception ex)
            {
                MiscFunctions.UpdateLogFile(ex.ToString());
                MessageBox.Show("Error has occured while saving user");
            }
        }

        private void btnMuster_Click(object sender, RoutedEventArgs e)
        {
            Net2.GetTimes();

            Muster musterWin = new Muster();
            musterWin.Owner = this;
            this.Hide();
            musterWin.ShowDialog();
        }

        private void btnSync_Click(object sender, RoutedEventArgs e)
        {
            Sync();
        }

        private void lnkNet2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Net2Login net2Win = new Net2Login();
            net2Win.Owner = this;
            this.Hide();
            net2Win.ShowDialog();

            // Runs after the login dialog closes, so the connection and the status link are
            // rebuilt after whatever the dialog changed.
            InitNet2();
        }

        private void InitNet2()
        {
            // Disposal comes first so that any earlier connection is released before a new one is
            // made.
            Net2.DisposeOfNet2();
            Net2.ConnectToNet2();
            UpdateTurnstileStatus();
        }

        private void UpdateTurnstileStatus()
        {
            if (Net2.isConnectedToNet2)
            {
                lnkNet2.Foreground = Brushes.Green;
                lnkNet2.Text = "Connected to Turnstiles";
            }
            else
            {
                lnkNet2.Foreground = Brushes.Red;
                lnkNet2.Text = "Not Connected to Turnstiles";
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Net2.DisposeOfNet2();
        }

        private void UpdateSyncInfo()
        {
            var db = new SoldarixClientDBEntities();

            // Only the first device row is used. With no row, the label keeps its previous content
            // and only the error count and trailing spaces are added to it.
            var device = db.tblDevices.FirstOrDefault();

            if (device != null)
            {
                var pc = db.tblPC.FirstOrDefault(p => p.device_id == device.device_id);

                if (pc == null)
                {
                    // A missing PC row gets defaults: its id is set to the device id, it is linked
                    // through device.tblPC, and it takes the first location if one exists,
                    // door_timings 7 and sign-out at 23:59. It is saved at once.
                    pc = new tblPCs();
                    pc.id = device.device_id;
                    device.tblPC.Add(pc);

                    var location = db.tblLocations.Select(d => d).FirstOrDefault();

                    if (location != null)
                    {
                        pc.location_id = location.location_id;
                    }

                    pc.automatic_sign_out = false;
                    pc.door_timings = 7;
                    pc.mandatory_csc = false;
                    pc.sign_out_time = new TimeSpan(23, 59, 00);

                    db.SaveChanges();
                }

                lblSync.Content = "Last synced: ";
                if (device.lastsync_date != null)
                {
                    // Shown as day/month and 24-hour time, without the year.
                    lblSync.Content += device.lastsync_date.Value.ToString("dd/MM HH:mm");
                }
                else
                {
                    lblSync.Content += "Unknown";
                }
            }
            db.Dispose();
            // A nonzero count such as 2 appends " (Sync Errors 2)" to the last-sync text.
            if (Utils.Sync.ErrCount != 0)
            {
                lblSync.Content += " (Sync Errors " + Utils.Sync.ErrCount + ")";
            }
            lblSync.Content += "  ";
        }

        void sync_Status(int percentage, System.EventArgs e)
        {
            // Maps the sync's own 0–100 progress onto 10–100 on the bar: 0 gives 10, 50 gives 10 +
            // 45 = 55, and 100 gives 100. The cast truncates, so 33 gives 10 + 29 = 39.
            worker.ReportProgress(10 + (int)(percentage * 0.9));
        }

        private delegate void InlineDelegate();

        /// <summary>
        /// Lets DoWork pass an int to UpdateProgressText through Dispatcher.BeginInvoke.
        /// </summary>
        public delegate void UpdateProgressDelegate(int percentage);

        private void Sync()
        {
            // if a sync is currently running, we don't want user's triggering another one. only do if sync is currently false.

            if (!IsSyncRunning)
            {
                // Set on the UI thread before the worker starts, and cleared only in the finally
                // of RunWorkerCompleted, so a failure in the completion steps cannot leave sync
                // blocked.
                IsSyncRunning = true;

                // Captured here on the UI thread, because DoWork runs on a pool thread and must
                // post UI updates back through this dispatcher.
                Dispatcher pdDispatcher = Dispatcher;

                worker = new BackgroundWorker();
                // Required for the ReportProgress call in sync_Status; without it, that call
                // throws.
                worker.WorkerReportsProgress = true;
                worker.ProgressChanged += bw_ProgressChanged;
                worker.DoWork += (s, args) =>
                {
                    UpdateProgressDelegate updPDel = new UpdateProgressDelegate(UpdateProgressText);

                    // The fixed steps 5, 50 and 100 are posted around the two stages, and the
                    // progress of SynchroniseBasics arrives in between through sync_Status.
                    pdDispatcher.BeginInvoke(updPDel, new object[] { 5 });

                    if (Net2.isConnectedToNet2)
                    {
                        Net2.GetTimes();
                    }

                    pdDispatcher.BeginInvoke(updPDel, new object[] { 50 });

                    Utils.Sync sync = new Sync();

                    // Do not sync unless server set
                    if (sync.m_server != "")
                    {
                        // Subscribed only when a sync actually runs; the handler forwards each
                        // percentage through the current worker.
                        sync.Status += new Sync.SyncStatus(sync_Status);
                        sync.SynchroniseBasics();
                    }

                    pdDispatcher.BeginInvoke(updPDel, new object[] { 100 });
                };
                // Raised on the UI thread that started the worker, so the label, the link and the
                // buttons are updated directly.
                worker.RunWorkerCompleted += (s, args) =>
                {
                    try
                    {
                        // A failure on the worker is reported and counted in the sync errors shown.
                        if (args.Error != null)
                        {
                            Utils.Sync.ErrCount++;
                            new SoldarixException("Sync: Exception - " + args.Error.Message, args.Error, Properties.Settings.Default.ForceExceptionDisplay);
                        }
                        UpdateSyncInfo();
                        UpdateTurnstileStatus();
                        barSync.Visibility = Visibility.Collapsed;
                        btnSync.Visibility = Visibility.Visible;
                    }
                    finally
                    {
                        IsSyncRunning = false;
                    }
                };

                worker.RunWorkerAsync();
            }
            else
            {
                // A click or timer tick during a run is logged and dropped; it is not queued.
                MiscFunctions.UpdateLogFile("Sync: Process already running...skipping");
            }
        }

        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UpdateProgressText(e.ProgressPercentage);
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            Sync();
        }

        public void UpdateProgressText(int percentage)
        {
            // Overwrites the label on every call; after completion, UpdateSyncInfo restores it to
            // the last-sync text.
            lblSync.Content = "Syncing: ";
            btnSync.Visibility = Visibility.Collapsed;
            barSync.Visibility = Visibility.Visible;
            barSync.Value = percentage;
        }

        private void lnkReaders_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Readers readWin = new Readers();
            readWin.Owner = this;
            this.Hide();
            readWin.ShowDialog();
            readWin.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string site = string.Empty;

            var db = new SoldarixClientDBEntities();

            var device = (from d in db.tblDevices
                          select d).FirstOrDefault();


            // With tblDevices still empty the title ends with an empty site name.
            if (device != null && device.tblPC.Count > 0)
            {
                // Uses the device's first PC. A location_id of 0 counts as no location, which
                // leaves the site name empty.
                var pc = device.tblPC.First();

                if (pc.location_id != 0)
                {
                    site = pc.tblLocations.location_name;
                }
            }

            Title = "Soldarix/Paxton v5.x - " + site;
        }
    }
}
