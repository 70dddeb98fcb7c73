/*
 * Runs a sequence of startup checks on a background worker and shows each result as a coloured
 * label next to a progress bar. Before that, the constructor rewrites two connection strings in
 * the exe configuration with their paths expanded, and creates the folder for any attached
 * database file. Each check is evaluated on the worker thread, and its result is posted to the UI
 * through the dispatcher. The checks set the flags m_shutdown and m_regcoderequired, which end the
 * sequence early. When the worker completes, the window either asks for PC registration and reruns
 * the checks, or closes itself if every check passed; closing opens the main window unless
 * shutdown was requested.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BriveLio.Utils;
using System.Windows.Threading;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for InitEnvironment.xaml
    /// </summary>
    public partial class InitEnvironment : Window
    {
        /// <summary>
        /// Replaced on every RunChecks call, so btnClose_Click always cancels the run currently in
        /// progress.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Cleared by SetLabelResult on any failed check or by a worker error; if it is still true
        /// at completion, the window closes itself without a warning.
        /// </summary>
        private bool _all_ok;
        /// <summary>
        /// Set when the database check fails, when registration is refused or when the user
        /// cancels; it stops the worker and keeps Window_Closing from opening the main window.
        /// </summary>
        private bool m_shutdown;
        /// <summary>
        /// Set on the worker thread by CheckStructure and read both by the worker and by the
        /// completion handler.
        /// </summary>
        private bool m_regcoderequired;
        public InitEnvironment()
        {
            m_shutdown = false;
            m_regcoderequired = false;
            _all_ok = true;
            InitializeComponent();

            // Both strings are expanded before any check runs, so the database contexts and
            // UpgradeStruct read the expanded paths.
            ExpandConDBPath("SoldarixClientDBEntities");
            ExpandConDBPath("SoldarixDB");
        }

        /// <summary>
        /// When MiscFunctions.ExpandPath leaves the string unchanged, nothing is written. Otherwise
        /// the folder of the attached database file is created, and the expanded string is saved to
        /// the exe configuration.
        /// </summary>
        private void ExpandConDBPath(string conName)
        {
            string cs = ConfigurationManager.ConnectionStrings[conName].ConnectionString;
            string es = MiscFunctions.ExpandPath(cs);
            if (cs != es)
            {
                // For example, "Data Source=x;AttachDbFilename=C:\Data\db.mdf" splits into two
                // settings; the text after the first '=' is "C:\Data\db.mdf", so the folder
                // "C:\Data" is created.
                string[] settings = es.Split(';');

                for (int i = 0; i < settings.Count(); i++)
                {
                    if (settings[i].Contains("AttachDbFilename"))
                    {
                        int idx = settings[i].IndexOf('=');
                        // A setting with no '=' or starting with '=' creates no folder; only the
                        // first setting naming AttachDbFilename is examined, because of the break.
                        if (idx > 0)
                        {
                            string val = settings[i].Substring(idx + 1).Trim();
                            string f = System.IO.Path.GetDirectoryName(val);
                            MiscFunctions.CreateFolder(f);
                        }
                        break;
                    }
                }

                System.Configuration.Configuration cu = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                cu.ConnectionStrings.ConnectionStrings[conName].ConnectionString = es;
                cu.Save(ConfigurationSaveMode.Modified, true);
                // Without the refresh, ConfigurationManager would keep returning the cached,
                // unexpanded string for the rest of the run.
                ConfigurationManager.RefreshSection("connectionStrings");
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AssemblyFileVersionAttribute v = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyFileVersionAttribute)) as AssemblyFileVersionAttribute;

            // The file version from the assembly attribute is appended to the label's existing
            // text.
            lblVersion.Content += v.Version;

            RunChecks();
        }

        private void RunChecks()
        {
            if (Properties.Settings.Default.LogDebugMessages)
                MiscFunctions.UpdateLogFile("RunChecks");

            // Captured here on the UI thread so the worker can post label updates back to it.
            Dispatcher pdDispatcher = Dispatcher;

            worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;

            worker.DoWork += ((s, args) =>
            {
                //Code not running in UI thread, running in a background thread created specifically for the purpose of doing work.
                UpdateProgressDelegate upd = new UpdateProgressDelegate(UpdateProgressText);

                // The check itself runs on the worker, because the argument is evaluated before
                // BeginInvoke; only the label and progress update run later on the UI thread. The
                // percentages 10, 20, 35, 50, 80 and 100 fill the bar.
                pdDispatcher.BeginInvoke(upd, 10, lblIntenet, CheckInternet());
                if (worker.CancellationPending)
                {
                    args.Cancel = true;
                    return;
                }

                pdDispatcher.BeginInvoke(upd, 20, lblDB, CheckDatabase());
                // A failed database check sets m_shutdown, so the structure check never runs
                // against a missing database.
                if (worker.CancellationPending || m_shutdown)
                {
                    args.Cancel = true;
                    return;
                }
                pdDispatcher.BeginInvoke(upd, 35, lblStructure, CheckStructure());
                // The run stops here so the completion handler can show the registration dialog on
                // the UI thread.
                if (worker.CancellationPending || m_regcoderequired)
                {
                    args.Cancel = true;
                    return;
                }

                // When RunInitialChecks is off, the bar stops at 35 and the data, Net2 and device
                // labels are left untouched.
                if (Properties.Settings.Default.RunInitialChecks)
                {
                    pdDispatcher.BeginInvoke(upd, 50, lblData, CheckData());
                    if (worker.CancellationPending)
                    {
                        args.Cancel = true;
                        return;
                    }
                    pdDispatcher.BeginInvoke(upd, 80, lblNet2, CheckNet2());
                    if (worker.CancellationPending)
                    {
                        args.Cancel = true;
                        return;
                    }
                    pdDispatcher.BeginInvoke(upd, 100, lblDevices, CheckDevices());
                }
            });

            worker.RunWorkerCompleted += ((s, args) =>
            {
                // A check that threw on the worker counts as failed and is reported.
                if (args.Error != null)
                {
                    _all_ok = false;
                    new SoldarixException("Initialisation checks: " + args.Error.Message, args.Error, true);
                }
                if (m_regcoderequired)
                {
                    RegisterPC();
                    m_regcoderequired = false;
                    // The rerun decides afresh; the structure check failed only for want of registration.
                    _all_ok = true;
                    RunChecks();
                }
                else
                {
                    // Once the text is no longer "Cancel", the button only closes, and
                    // Window_Closing shows the warning for failed checks.
                    btnClose.Content = "Close";
                    if (_all_ok)
                        Close();
                }
            });
            worker.RunWorkerAsync();
        }

        public delegate void UpdateProgressDelegate(int percentage, Label lbl, bool ok);

        /// <summary>
        /// Runs on the UI thread through the dispatcher; it sets the result label before the
        /// progress value.
        /// </summary>
        public void UpdateProgressText(int percentage, Label lbl, bool ok)
        {
            SetLabelResult(lbl, ok);
            pgbProgress.Value = percentage;
        }

        void SetLabelResult(Label lbl, bool ok)
        {
            if (ok)
            {
                lbl.Foreground = Brushes.Green;
                lbl.FontWeight = FontWeights.Normal;
                lbl.Content = "OK";
            }
            else
            {
                _all_ok = false;
                lbl.Foreground = Brushes.Red;
                lbl.FontWeight = FontWeights.Bold;
                lbl.Content = "Not OK";
            }
        }

        bool CheckInternet()
        {
            return MiscFunctions.IsConnectedToInternet();
        }

        /// <summary>
        /// Takes the location of the first PC of the first device and pings each enroller, entry or
        /// exit reader there. The result stays false when no reader qualifies, when any ping fails,
        /// or when anything throws. For example, an entry reader that answers followed by a reader
        /// with none of these roles gives true.
        /// </summary>
        bool CheckDevices()
        {
            bool r = false;
            string readerText = "";
            SoldarixClientDBEntities sdb = null;

            try
            {
                sdb = new SoldarixClientDBEntities();
                // First() throws on an empty table; the catch below then reports the failure and
                // the check fails.
                int location_id = sdb.tblDevices.First().tblPC.First().location_id;

                foreach (tblReaders reader in sdb.tblReader.Where(d => d.location_id == location_id))
                {
                    // readerText keeps the last reader's name and address for the error message.
                    readerText = reader.name + " (" + reader.IPAddress.Trim() + ")";
                    // The first qualifying reader that does not answer ends the check as failed.
                    // Readers that are not enroller, entry or exit are not pinged.
                    if (reader.IsEnroller || reader.IsEntry || reader.IsExit)
                    {
                        r = DeviceStatus.Ping(reader.IPAddress);
                        if (!r)
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // readerText is empty if the exception came before the loop reached its first
                // reader.
                new SoldarixException("CheckDevices: FP Reader failed " + readerText, e, true);
            }
            finally
            {
                if (sdb != null)
                    sdb.Dispose();
            }

            return r;
        }

        bool CheckNet2()
        {
            // The result is kept before the connection is disposed, so disposal does not affect
            // what is reported.
            bool r = Net2.ConnectToNet2();
            Net2.DisposeOfNet2();

            return r;
        }

        /// <summary>
        /// Always reports OK; synchronisation runs only when a server is set, and anything it
        /// throws surfaces as the worker's error.
        /// </summary>
        bool CheckData()
        {
            Sync s = new Sync();
            if (s.m_server != "")
                s.Synchronise();

            return true;
        }

        /// <summary>
        /// With a server set but the PC unregistered, it flags registration and fails without
        /// touching the schema. Otherwise it upgrades the structure and, if sync is enabled,
        /// provisions the client, forcing provisioning when the schema changed or
        /// ForceSyncProvision is set.
        /// </summary>
        bool CheckStructure()
        {
            Sync s = new Sync();
            if (s.m_server != "" && !s.IsRegistered())
            {
                m_regcoderequired = true;
                return false;
            }

            bool upgraded = UpgradeStruct();
            if (s.m_server != "" && Properties.Settings.Default.SyncEnabled)
                s.ProvisionClient(upgraded || Properties.Settings.Default.ForceSyncProvision);

            return true;
        }

        /// <summary>
        /// Each ALTER that throws, such as one adding a column that already exists, is ignored, so
        /// a statement takes effect at most once across runs. The result is true if any statement
        /// succeeded or the card-type table was found missing.
        /// </summary>
        bool UpgradeStruct()
        {
            bool upg = false;
            string[] upd_struct = new string[] {
                "ALTER TABLE tblCSCS ADD [visit_type_id] [int] NOT NULL DEFAULT 1",
                "ALTER TABLE tblCSCS ADD [cardtype_id] int NULL",
                "ALTER TABLE tblBREEAMTemplate ADD [postcode] [nchar](10)",
                "ALTER TABLE tblLocations ADD [use_signature] bit DEFAULT (1)",
                "ALTER TABLE tblOccupation ADD [cardtype_id] int NULL",
                "ALTER TABLE tblTimes ADD [login_reader] [nvarchar](50) NULL",
                "ALTER TABLE tblTimes ADD [logoff_reader] [nvarchar](50) NULL",
                "ALTER TABLE tblUsers ADD [induction_id] [nvarchar](100) NULL",
                "ALTER TABLE tblUsers ADD [trade_id] [int] NOT NULL DEFAULT 0",
                "ALTER TABLE tblUsers ADD [photo] [varbinary](MAX) NULL",
                "ALTER TABLE tblFingerPrints ADD [finger_position] [int] NULL",
                "ALTER TABLE tblUserLocations ADD [access_level_id] [tinyint] NOT NULL DEFAULT 0"
            };

            System.Data.SqlClient.SqlCommand cmd;
            // Uses the SoldarixDB string that the constructor may have expanded and saved.
            System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["SoldarixDB"].ConnectionString);

            con.Open();

            foreach(string sql in upd_struct)
            {
                cmd = new System.Data.SqlClient.SqlCommand(sql, con);
                try
                {
                    cmd.ExecuteNonQuery();
                    upg = true;

                    if (Properties.Settings.Default.LogDebugMessages)
                        MiscFunctions.UpdateLogFile(sql);
                }
                catch { }
            }

            // Run only to see whether it fails; a failure is taken to mean the card-type table is
            // absent.
            cmd = new System.Data.SqlClient.SqlCommand("SELECT * FROM tblCSCSCardType", con);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch(Exception e)
            {
                if (Properties.Settings.Default.LogDebugMessages)
                    MiscFunctions.UpdateLogFile(e.ToString());

                // Counted as an upgrade so that CheckStructure forces client provisioning.
                upg = true;

                try
                {
                    cmd = new System.Data.SqlClient.SqlCommand("DROP TABLE tblOccupation", con);
                    cmd.ExecuteNonQuery();
                    cmd = new System.Data.SqlClient.SqlCommand("DROP TABLE tblOccupation_tracking", con);
                    cmd.ExecuteNonQuery();
                }
                catch { }
            }

            con.Close();

            return upg;

        }

        /// <summary>
        /// Called on the UI thread from the completion handler. A cancelled dialog or a rejected
        /// code sets m_shutdown and shuts down the application; an accepted code changes nothing
        /// here, and the rerun of the checks sees the registration.
        /// </summary>
        void RegisterPC()
        {
            Sync s = new Sync();
            if (s.m_server != "" && !s.IsRegistered())
            {
                PCId p = new PCId();
                if (p.ShowDialog() == true)
                {
                    if (!s.InitPC(p.PCCode))
                    {
                        MessageBox.Show("Invalid registration code.  Please contact Soldarix for help on 01632 960000", "Soldarix PC Application", MessageBoxButton.OK, MessageBoxImage.Error);
                        m_shutdown = true;
                        App.Current.Shutdown();
                    }
                }
                else
                {
                    m_shutdown = true;
                    App.Current.Shutdown();
                }
            }
        }

        /// <summary>
        /// Creates the local database if it does not exist. A failure shows a message and sets
        /// m_shutdown, which stops the worker after this step and keeps the main window from
        /// opening.
        /// </summary>
        bool CheckDatabase()
        {
            SoldarixClientDBEntities sdb = new SoldarixClientDBEntities();

            try
            {
                if (!sdb.Database.Exists())
                    sdb.Database.Create();
            }
            catch (Exception e)
            {
                MessageBox.Show("Cannot connect to local database...aborting" + Environment.NewLine + Environment.NewLine + e.Message + " --- " + e.InnerException, "Database Error", MessageBoxButton.OK, MessageBoxImage.Error);
                m_shutdown = true;
                return false;
            }
            finally
            {
                sdb.Dispose();
            }

            return true;
        }
        
        /// <summary>
        /// The worker sees the cancellation only between checks; m_shutdown stops the main window
        /// from opening when this window closes.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (btnClose.Content.ToString() == "Cancel")
            {
                worker.CancelAsync();
                m_shutdown = true;
            }

            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The warning appears only after a run has finished with at least one failed check,
            // not when the user cancels.
            if (!_all_ok && btnClose.Content.ToString() == "Close")
                MessageBox.Show("Soldarix may not work correctly as it has not passed the initialisation tests. Please contact support for help.", "Initialisation Tests", MessageBoxButton.OK, MessageBoxImage.Error);

            if (!m_shutdown)
            {
                MainWindow main = new MainWindow();
                main.Show();
            }
        }
    }
}
