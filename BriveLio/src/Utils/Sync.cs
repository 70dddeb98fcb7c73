/*
 * Runs Microsoft Sync Framework synchronization between the local SQL database named by the
 * configured client connection string and a server database whose connection string comes from
 * application settings. ProvisionClient makes sure every scope exists on the client, deriving
 * per-device server scopes from templates filtered by values taken from the local device row.
 * InitPC registers a device by provisioning and syncing its Device scope. Synchronise and
 * SynchroniseBasics hand parallel lists of scope names and directions to DoSync, which syncs them
 * in order with dbProvider_ApplyChangeFailed and remoteSSP_ChangesApplied attached. GetCode caches
 * the device id in m_pccode, the conflict counters are reset for each scope, and the static
 * isRunningSync flag blocks overlapping DoSync runs.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.SqlServer;

using Soldarix.SDKHelper;
using System.Reflection;

namespace BriveLio.Utils
{
    /// <summary>
    /// Holds one sync session's settings and conflict bookkeeping. The instance fields belong to
    /// one object, but isRunningSync and ErrCount are static and therefore shared by every
    /// instance.
    /// </summary>
    class Sync
    {
        /// <summary>
        /// Event argument carrying a single text message; it is the second parameter of
        /// FeedbackHandler.
        /// </summary>
        public class MessageArgs : EventArgs
        {
            public MessageArgs(string message)
            {
                Message = message;
            }

            string Message { get; set; }
        }

        /// <summary>
        /// The initializer runs when the instance is created, before the constructor body. This is
        /// the local side of every SqlConnection opened by this class.
        /// </summary>
        private string m_client = ConfigurationManager.ConnectionStrings["SoldarixDB"].ConnectionString;

        /// <summary>
        /// Passed as the display flag to the helper exception in DoSync and ProvisionClient. InitPC
        /// passes true instead.
        /// </summary>
        private bool showSyncErr = BriveLio.Properties.Settings.Default.ForceExceptionDisplay;
        /// <summary>
        /// When true, LocalUpdateRemoteUpdate conflicts are counted and continued without showing
        /// any dialog.
        /// </summary>
        private bool m_ForceSync_LocalUpdateRemoteUpdate = BriveLio.Properties.Settings.Default.ForceSync_LocalUpdateRemoteUpdate;

        /// <summary>
        /// Applied as MemoryDataCacheSize on both the local and the remote provider of every scope.
        /// </summary>
        private uint m_MemorySize = BriveLio.Properties.Settings.Default.SyncMemorySize;
        /// <summary>
        /// Used as the remote provider's ApplicationTransactionSize. remoteSSP_ChangesApplied also
        /// multiplies its event count by this value.
        /// </summary>
        private uint m_BatchSize = BriveLio.Properties.Settings.Default.SyncBatchSize;

        /// <summary>
        /// Set in the constructor. It stays empty when the setting cannot be read, and otherwise
        /// holds the value returned by SC.Decrypt.
        /// </summary>
        public string m_server;
        /// <summary>
        /// Filled by GetCode from the first local tblDevices row. ProvisionClient reads client_id
        /// and device_id from it for the filter parameters.
        /// </summary>
        private tblDevices m_device;
        /// <summary>
        /// Device unique id appended to per-device scope names. For example, a code of "X1" gives
        /// "Device_X1". Null or empty means no device has been loaded yet.
        /// </summary>
        private string m_pccode;

        /// <summary>
        /// Incremented on each caught sync or provisioning failure and never reset here, so it
        /// counts failures across all instances.
        /// </summary>
        public static int ErrCount;

        public delegate void FeedbackHandler(Sync m, MessageArgs e);
        public delegate void SyncStatus(int percent, EventArgs e);

        /// <summary>
        /// Raised after each scope that synchronizes without an exception, with percent 100*i/n
        /// computed before the current scope is counted. With eight scopes the values are 0, 12,
        /// 25, 37, 50, 62, 75 and 87, so this class never reports 100.
        /// </summary>
        public event SyncStatus Status;

        /// <summary>
        /// Forwarded unchanged as the second argument of Status; this class never assigns it.
        /// </summary>
        public EventArgs e;

        /// <summary>
        /// Last ErrorsOccurred message that was logged. A repeat with the same database and table
        /// is not logged again.
        /// </summary>
        private string _prvErrMsg = "";
        /// <summary>
        /// Table whose conflicts are being counted, and the database label the summary is written
        /// under. Empty means no conflict has been seen yet in the current scope.
        /// </summary>
        private string _conflictTable = "";
        private string _conflictDatabase = "";

        /// <summary>
        /// Static, so a DoSync call on any instance returns at once while another run is still
        /// inside DoSync.
        /// </summary>
        private static bool isRunningSync = false;

        /// <summary>
        /// Database names of the current scope's providers. The conflict handler compares against
        /// the local name to decide which side raised the failure.
        /// </summary>
        private string _localProviderDatabase;
        private string _remoteProviderDatabase;
        /// <summary>
        /// Last answer given in the conflict dialog. It is reused without asking when
        /// isDoForRestOfConflict is true.
        /// </summary>
        private System.Windows.MessageBoxResult resultConflict;
        /// <summary>
        /// Answer to the "apply to further conflicts" dialog. Cancel suppresses that dialog for the
        /// rest of this instance's life.
        /// </summary>
        private System.Windows.MessageBoxResult resultRestOfConflict;
        /// <summary>
        /// These three dialog fields are never reset by DoSync, so a "do for rest" choice carries
        /// over into later scopes and later runs on the same instance.
        /// </summary>
        private bool isDoForRestOfConflict;

        /// <summary>
        /// Per-table conflict counts by type. DoSync resets them at the start of each scope, and
        /// the handler resets them whenever the table changes.
        /// </summary>
        private int _conflictCount_ErrorsOccured;
        private int _conflictCount_LocalDeleteRemoteDelete;
        private int _conflictCount_LocalDeleteRemoteUpdate;
        private int _conflictCount_LocalInsertRemoteInsert;
        private int _conflictCount_LocalUpdateRemoteDelete;
        private int _conflictCount_LocalUpdateRemoteUpdate;

        /// <summary>
        /// Number of ChangesApplied events in the current scope. DoSync resets it to 0 before each
        /// scope.
        /// </summary>
        private int _transactionCount;

        public Sync()
        {
            // Reading the setting is guarded so that a failure leaves m_server empty instead of
            // ending construction.
            try
            {
                m_server = BriveLio.Properties.Settings.Default.SoldarixServerDB;
            }
            catch
            {
                m_server = "";
            }
            finally
            {
                // Runs on both paths. The empty check means SC.Decrypt is only called when a value
                // was actually read.
                if (m_server != "")
                    m_server = SC.Decrypt(m_server, "<sync-key-placeholder>");
            }
        }

        /// <summary>
        /// Called by both providers for each change that fails to apply. It labels the side, logs a
        /// snapshot every 1000 conflicts, rolls the per-table summary when the table changes, and
        /// sets e.Action according to the conflict type.
        /// </summary>
        private void dbProvider_ApplyChangeFailed(object sender, DbApplyChangeFailedEventArgs e)
        {
            string tableName = "";
            string otherDatabase = "";
            StringBuilder sb = new StringBuilder(Environment.NewLine);

            string dbName = e.Connection.Database.ToString();
            // A NullReferenceException while reading the conflict's change table for that side
            // makes the table name "*Unknown*". The database labels set before the failure are
            // kept.
            try
            {
                if (dbName == _localProviderDatabase)
                {
                    dbName = "Local: " + dbName;
                    otherDatabase = "Remote: " + _remoteProviderDatabase;
                    tableName = e.Conflict.LocalChange.TableName;
                }
                else
                {
                    dbName = "Remote: " + dbName;
                    otherDatabase = "Local: " + _localProviderDatabase;
                    tableName = e.Conflict.RemoteChange.TableName;
                }
            }
            catch (NullReferenceException)
            {
                tableName = "*Unknown*";
            }

            string s;
            // The counters are summed before this conflict is counted, so the snapshot fires on
            // the first conflict of a scope (sum 0) and again after 1000, 2000 and so on. It
            // reports _conflictTable, which is the table counted so far, before any switch below.
            if (((_conflictCount_ErrorsOccured + _conflictCount_LocalDeleteRemoteDelete + _conflictCount_LocalDeleteRemoteUpdate
                + _conflictCount_LocalInsertRemoteInsert + _conflictCount_LocalUpdateRemoteDelete + _conflictCount_LocalUpdateRemoteUpdate) % 1000) == 0)
            {
                s = String.Format("Conflict in: {0}, table: {1}, errorsOccured: {2}, LocalDeleteRemoteDelete: {3}, LocalDeleteRemoteUpdate: {4}, LocalInsertRemoteInsert: {5}, LocalUpdateRemoteDelete: {6}, LocalUpdateRemoteUpdate: {7}",
                                    dbName,
                                    _conflictTable,
                                    _conflictCount_ErrorsOccured, _conflictCount_LocalDeleteRemoteDelete, _conflictCount_LocalDeleteRemoteUpdate,
                                    _conflictCount_LocalInsertRemoteInsert, _conflictCount_LocalUpdateRemoteDelete, _conflictCount_LocalUpdateRemoteUpdate);
                MiscFunctions.UpdateLogFile(s);
            }

            // A change of table flushes the previous table's summary. For conflicts on A, A, then
            // B, the third call logs A's counts and then starts B from zero.
            if (_conflictTable != tableName)
            {
                // Empty only for the first conflict after DoSync's reset, so there is no earlier
                // table to summarise.
                if (_conflictTable != "")
                {
                    // dump out count of summary from the previous table
                    sb.AppendLine("Conflicts detected in " + dbName + " table " + _conflictTable);
                    sb.AppendLine(" " + _conflictCount_ErrorsOccured.ToString() + " ErrorsOccured");
                    sb.AppendLine(" " + _conflictCount_LocalDeleteRemoteDelete.ToString() + " LocalDeleteRemoteDelete");
                    sb.AppendLine(" " + _conflictCount_LocalDeleteRemoteUpdate.ToString() + " LocalDeleteRemoteUpdate");
                    sb.AppendLine(" " + _conflictCount_LocalInsertRemoteInsert.ToString() + " LocalInsertRemoteInsert");
                    sb.AppendLine(" " + _conflictCount_LocalUpdateRemoteDelete.ToString() + " LocalUpdateRemoteDelete");
                    sb.AppendLine(" " + _conflictCount_LocalUpdateRemoteUpdate.ToString() + " LocalUpdateRemoteUpdate");
                    sb.AppendLine();

                    // sb is not cleared after this, so a later message built in the same call also
                    // carries this summary text.
                    MiscFunctions.UpdateLogFile(sb.ToString());
                }

                // move onto new table
                _conflictTable = tableName;
                // DoSync writes the final table's summary under this label after the scope ends.
                _conflictDatabase = dbName;
                _conflictCount_ErrorsOccured = 0;
                _conflictCount_LocalDeleteRemoteDelete = 0;
                _conflictCount_LocalDeleteRemoteUpdate = 0;
                _conflictCount_LocalInsertRemoteInsert = 0;
                _conflictCount_LocalUpdateRemoteDelete = 0;
                _conflictCount_LocalUpdateRemoteUpdate = 0;
            }

            switch (e.Conflict.Type)
            {
                // e.Action is left as it arrived for this type. Only the count and the log entry
                // change.
                case DbConflictType.ErrorsOccurred:
                    #region ErrorsOccurred

                    _conflictCount_ErrorsOccured++;
                    string msg = "Conflict type: " + e.Conflict.Type +
                        " detected at: " + dbName + " (" + tableName + ")";

                    // Logs the error details only when the type, database or table differs from
                    // the last logged error, so a run of failures on one table produces a single
                    // entry.
                    if (msg != _prvErrMsg)
                    {
                        _prvErrMsg = msg;
                        sb.Append(msg);
                        sb.AppendLine();
                        sb.AppendLine("** APPLY CHANGE FAILURE **");
                        sb.AppendLine("Error source: " + e.Error.Source);
                        sb.AppendLine("Error message: " + e.Error.Message);
                        MiscFunctions.UpdateLogFile(sb.ToString());
                    }
                    break;

                    #endregion
                // The delete, insert and update-versus-delete conflict types below are only
                // counted and set to Continue, with no prompt and no per-row log.
                case DbConflictType.LocalDeleteRemoteDelete:
                    #region LocalDeleteRemoteDelete

                    _conflictCount_LocalDeleteRemoteDelete++;
                    e.Action = ApplyAction.Continue;
                    break;

                    #endregion
                case DbConflictType.LocalDeleteRemoteUpdate:
                    #region LocalDeleteRemoteUpdate

                    _conflictCount_LocalDeleteRemoteUpdate++;
                    e.Action = ApplyAction.Continue;
                    break;

                    #endregion
                case DbConflictType.LocalInsertRemoteInsert:
                    #region LocalInsertRemoteInsert

                    _conflictCount_LocalInsertRemoteInsert++;
                    e.Action = ApplyAction.Continue;
                    break;

                    #endregion
                case DbConflictType.LocalUpdateRemoteDelete:
                    #region LocalUpdateRemoteDelete

                    _conflictCount_LocalUpdateRemoteDelete++;
                    e.Action = ApplyAction.Continue;
                    break;

                    #endregion
                // Handled either silently, when the force setting is on, or through a dialog that
                // chooses which side wins.
                case DbConflictType.LocalUpdateRemoteUpdate:
                    #region LocalUpdateRemoteUpdate

                    _conflictCount_LocalUpdateRemoteUpdate++;
                    if (m_ForceSync_LocalUpdateRemoteUpdate)
                    {
                        // Logs every 1000th such conflict in a table, for example the 1000th and
                        // the 2000th, as progress.
                        if ((_conflictCount_LocalUpdateRemoteUpdate % 1000) == 0)
                        {
                            MiscFunctions.UpdateLogFile(tableName + " sync progress - LocalUpdateRemoteUpdate " + _conflictCount_LocalUpdateRemoteUpdate.ToString());
                        }
                        e.Action = ApplyAction.Continue;
                    }
                    else
                    {
                        // Display a proper message to the user
                        // You can display only the columns that are not common
                        // here all the columns are displayed
                        DataTable remoteTable = e.Conflict.RemoteChange;
                        DataTable localTable = e.Conflict.LocalChange;
                        int remoteCols = remoteTable.Columns.Count;
                        int localCols = localTable.Columns.Count;

                        sb.Append("Conflict type: " + e.Conflict.Type +
                            " detected at: " + dbName +
                            " (" + tableName + ")");
                        sb.AppendLine();
                        sb.Append("Row from database " + dbName);
                        sb.AppendLine(" (" + tableName + ")");
                        sb.Append(" | ");
                        for (int i = 0; i < localCols; i++)
                        {
                            sb.Append(localTable.Rows[0][i] + " | ");
                        }
                        sb.AppendLine();
                        sb.AppendLine();

                        sb.Append("Row from database " + otherDatabase);
                        sb.AppendLine(" (" + tableName + ")");
                        sb.Append(" | ");
                        for (int i = 0; i < remoteCols; i++)
                        {
                            sb.Append(remoteTable.Rows[0][i] + " | ");
                        }
                        sb.AppendLine();
                        sb.AppendLine();

                        sb.AppendLine("Enter a resolution option for this conflict:");
                        sb.AppendLine("Yes = change from " + dbName + " wins.");
                        sb.AppendLine("No  = change from " + otherDatabase + " wins.");

                        // The first dialog picks the winner for this conflict. The second is asked
                        // unless it was previously cancelled, and a Yes there stops all later
                        // dialogs. For example, No then Yes gives RetryWithForceWrite to every
                        // later such conflict on this instance without asking.
                        if (!isDoForRestOfConflict)
                        {
                            resultConflict = MessageBox.Show(sb.ToString(), "Conflict Resolution", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                            if (resultRestOfConflict != MessageBoxResult.Cancel)
                            {
                                resultRestOfConflict = MessageBox.Show("Do this resolution for further conflicts?" + Environment.NewLine + Environment.NewLine + "Selecting Cancel will stop this message from appearing again.", "Confirm Resolution", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                            }
                            isDoForRestOfConflict = (resultRestOfConflict == MessageBoxResult.Yes);
                        }

                        // A Cancel or closed first dialog leaves e.Action unchanged and only logs
                        // the message text.
                        if (resultConflict == MessageBoxResult.Yes)
                        {
                            // Change from this database wins. Continue the change.
                            e.Action = ApplyAction.Continue;
                        }
                        else if (resultConflict == MessageBoxResult.No)
                        {
                            // Change from the other database wins. Force the write.
                            e.Action = ApplyAction.RetryWithForceWrite;
                        }
                        else
                        {
                            MiscFunctions.UpdateLogFile(sb.ToString());
                        }
                    }
                    break;

                    #endregion
                // Any other conflict type is logged with its database and table and then
                // continued.
                default:
                    #region Other

                    MiscFunctions.UpdateLogFile("Conflict type: " + e.Conflict.Type +
                    " detected at: " + dbName + " (" + tableName + ")");

                    e.Action = ApplyAction.Continue;
                    break;

                    #endregion
            }
        }

        /// <summary>
        /// Counts ChangesApplied events for the current scope and logs count times m_BatchSize.
        /// With a batch size of 500, the third event logs 1500.
        /// </summary>
        public void remoteSSP_ChangesApplied(object sender, DbChangesAppliedEventArgs e)
        {
            _transactionCount++;
            int byteCount = (_transactionCount * Convert.ToInt32(m_BatchSize));
            MiscFunctions.UpdateLogFile("Changes Applied event fired: Transaction " + byteCount + " bytes.");
        }

        /// <summary>
        /// Loads the device only while m_pccode is null or empty, taking the first tblDevices row
        /// from the local entity context. With no rows, m_device becomes null and m_pccode is left
        /// as it was.
        /// </summary>
        private void GetCode()
        {
            if (m_pccode == null || m_pccode == "")
            {
                SoldarixClientDBEntities entities = new SoldarixClientDBEntities();
                m_device = (from devices in entities.tblDevices
                            select devices).FirstOrDefault<tblDevices>();
                if (m_device != null)
                {
                    m_pccode = m_device.deviceuniqueid;
                }
            }
        }

        /// <summary>
        /// A device counts as registered when a unique id is cached or can be read from the local
        /// device table.
        /// </summary>
        public bool IsRegistered()
        {
            GetCode();
            return (m_pccode != "" && m_pccode != null);
        }

        /// <summary>
        /// Registers a device. It ensures the server scope "Device_&lt;code&gt;" exists, provisions
        /// the client from it, runs one download-and-upload sync, and then checks whether any local
        /// device row exists. If none does, the scope is deprovisioned on both sides and false is
        /// returned. Only Synchronize is guarded, so provisioning exceptions reach the caller.
        /// </summary>
        public bool InitPC(string pc_reg)
        {
            m_pccode = pc_reg;
            SyncOrchestrator syncAgent = new SyncOrchestrator();
            SqlConnection clientConn = new SqlConnection(m_client);
            SqlConnection serverConn = new SqlConnection(m_server);
            string scopeName = "Device";

            SqlSyncScopeProvisioning serverCfg = new SqlSyncScopeProvisioning(serverConn);
            serverCfg.CommandTimeout = BriveLio.Properties.Settings.Default.SyncCommandTimeout;
            serverCfg.SetCreateTriggersDefault(DbSyncCreationOption.CreateOrUseExisting);

            // The template is only populated when the scope is missing. An existing scope is
            // reused with the filter value it was created with.
            if (!serverCfg.ScopeExists(scopeName + "_" + m_pccode))
            {
                MiscFunctions.UpdateLogFile("InitPC: " + "Creating scope: " + scopeName + "_" + m_pccode);
                serverCfg.ObjectSchema = "dbo";
                serverCfg.PopulateFromTemplate(scopeName + "_" + m_pccode, scopeName);
                serverCfg.Tables["tblDevices"].FilterParameters["@deviceuniqueid"].Value = m_pccode;
                serverCfg.UserComment = "Data for device = " + m_pccode;
                serverCfg.Apply();
            }

            MiscFunctions.UpdateLogFile("InitPC: " + "Provision the client based on the scope that has just been created");
            // The client scope is built from the server's description, so both sides share the
            // same table set and filters.
            DbSyncScopeDescription scopeDesc = SqlSyncDescriptionBuilder.GetDescriptionForScope(scopeName + "_" + m_pccode, serverConn);
            SqlSyncScopeProvisioning clientCfg = new SqlSyncScopeProvisioning(clientConn, scopeDesc);
            clientCfg.ObjectSchema = "dbo";
            clientCfg.SetCreateTriggersDefault(DbSyncCreationOption.CreateOrUseExisting);

            if (!clientCfg.ScopeExists(scopeName + "_" + m_pccode))
            {
                clientCfg.Apply();
            }

            var syncReport = "";

            // Both providers use the same per-device scope name that was provisioned just above.
            syncAgent.LocalProvider = new SqlSyncProvider("Device_" + m_pccode, clientConn);
            syncAgent.RemoteProvider = new SqlSyncProvider("Device_" + m_pccode, serverConn);
            syncAgent.Direction = SyncDirectionOrder.DownloadAndUpload;
            SyncOperationStatistics syncStats;
            try
            {
                syncStats = syncAgent.Synchronize();

                syncReport = "Device_" + m_pccode + ": synchronized/initialised successfully" + Environment.NewLine + Environment.NewLine
                    + syncStats.DownloadChangesApplied + " download changes applied" + Environment.NewLine
                    + syncStats.DownloadChangesFailed + " download changes failed" + Environment.NewLine
                    + syncStats.UploadChangesApplied + " upload changes applied" + Environment.NewLine
                    + syncStats.UploadChangesFailed + " upload changes failed" + Environment.NewLine;
                MiscFunctions.UpdateLogFile("InitPC: " + syncReport);
            }
            catch (Exception ex)
            {
                ErrCount++;
                new SoldarixException("InitPC: Synchronization failed - " + ex.Message, ex, true);
                MiscFunctions.UpdateLogFile("InitPC: Synchronization exception - " + ex.Message);
            }
            // Clearing the code forces IsRegistered to re-read the local table instead of
            // accepting the id passed in. The old value is kept for deprovisioning.
            string prvpccode = m_pccode;
            m_pccode = "";

            // Both the server and the client scopes are removed, so a later InitPC with the same
            // code starts from scratch.
            if (!IsRegistered())
            {
                MiscFunctions.UpdateLogFile("InitPC: Deprovision scope: " + scopeName + "_" + prvpccode);
                SqlSyncScopeDeprovisioning deprovisionServer = new SqlSyncScopeDeprovisioning(serverConn);
                deprovisionServer.ObjectSchema = "dbo";
                deprovisionServer.DeprovisionScope(scopeName + "_" + prvpccode);
                SqlSyncScopeDeprovisioning deprovisionClient = new SqlSyncScopeDeprovisioning(clientConn);
                deprovisionClient.ObjectSchema = "dbo";
                deprovisionClient.DeprovisionScope(scopeName + "_" + prvpccode);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Full sync. Scope names and directions are parallel arrays, so index i of each goes
        /// together and the lengths must match. Unsuffixed names are shared scopes. If no device is
        /// found, the names end in "_", but DoSync then stops at its registration check.
        /// </summary>
        public void Synchronise()
        {
            GetCode();
            string[] strScopes = new string[] { "InitLookups", 
                                                "Device_" + m_pccode, 
                                                "DeviceSpec_" + m_pccode, 
                                                "Client_v3_" + m_pccode, 
                                                "Times_v2", "Final", 
                                                "PCLookups_" + m_pccode, 
                                                "PCDetails_" + m_pccode };

            SyncDirectionOrder[] scopeOrders = new SyncDirectionOrder[] { SyncDirectionOrder.Download, //InitLookups
                                                                                          SyncDirectionOrder.UploadAndDownload, //Device
                                                                                          SyncDirectionOrder.Download, //DeviceSpec
                                                                                          SyncDirectionOrder.UploadAndDownload, //Client
                                                                                          SyncDirectionOrder.Upload, //Times
                                                                                          SyncDirectionOrder.Upload, //Final
                                                                                          SyncDirectionOrder.UploadAndDownload, // PCLookups
                                                                                          SyncDirectionOrder.UploadAndDownload // PCDetails
            };
            DoSync(strScopes, scopeOrders);
        }
        /// <summary>
        /// Same as Synchronise without InitLookups and DeviceSpec. The remaining scopes keep the
        /// same order and directions.
        /// </summary>
        public void SynchroniseBasics()
        {
            GetCode();
            string[] strScopes = new string[] { "Device_" + m_pccode, 
                                                "Client_v3_" + m_pccode, 
                                                "Times_v2", "Final", 
                                                "PCLookups_" + m_pccode, 
                                                "PCDetails_" + m_pccode };

            SyncDirectionOrder[] scopeOrders = new SyncDirectionOrder[] { SyncDirectionOrder.UploadAndDownload, //Device
                                                                                          SyncDirectionOrder.UploadAndDownload, //Client
                                                                                          SyncDirectionOrder.Upload, //Times
                                                                                          SyncDirectionOrder.Upload, //Final
                                                                                          SyncDirectionOrder.UploadAndDownload, // PCLookups
                                                                                          SyncDirectionOrder.UploadAndDownload // PCDetails
            };
            DoSync(strScopes, scopeOrders);
        }

        /// <summary>
        /// Syncs each scope in order with its matching direction. A failure in one scope is logged
        /// and the loop moves on to the next. Afterwards the first local device row gets its
        /// last-sync time and, if it changed, its software version.
        /// </summary>
        private void DoSync(string[] scopes, SyncDirectionOrder[] scope_orders)
        {
            // The flag is checked and set without any lock, and it is cleared in the outer finally
            // on every exit path.
            if (isRunningSync) return;

            isRunningSync = true;

            try
            {
                StringBuilder sbMessages = new StringBuilder();

                MiscFunctions.UpdateLogFile("========================= STARTING SYNC PROCESS =========================");

                // A lost connection here, or before any later scope, returns at once. That also
                // skips the device-row update at the end.
                if (MiscFunctions.IsConnectedToInternet() == false)
                {
                    MiscFunctions.UpdateLogFile("No internet connection...aborting sync");
                    return;
                }

                if (!IsRegistered())
                {
                    new SoldarixException("This PC has not been registered.", true);
                    MiscFunctions.UpdateLogFile("This PC has not been registered...aborting sync");
                    return;
                }

                // One orchestrator and two connections are reused for every scope. Only the
                // providers are replaced on each pass.
                SyncOrchestrator syncORCH = new SyncOrchestrator();

                SqlConnection cn = new SqlConnection(m_client);
                SqlConnection cnServer = new SqlConnection(m_server);

                for (int i = 0; i < scopes.Length; i++)
                {
                    if (MiscFunctions.IsConnectedToInternet() == false)
                    {
                        MiscFunctions.UpdateLogFile("No internet connection...aborting sync scope: " + scopes[i]);
                        return;
                    }

                    SqlSyncProvider localProvider = new SqlSyncProvider(scopes[i], cn);
                    SqlSyncProvider remoteProvider = new SqlSyncProvider(scopes[i], cnServer);

                    // Both sides share the command timeout from settings.
                    remoteProvider.CommandTimeout = BriveLio.Properties.Settings.Default.SyncCommandTimeout;
                    localProvider.CommandTimeout = remoteProvider.CommandTimeout;

                    localProvider.MemoryDataCacheSize = m_MemorySize;
                    remoteProvider.MemoryDataCacheSize = m_MemorySize;

                    // The transaction size is set only on the remote provider.
                    remoteProvider.ApplicationTransactionSize = m_BatchSize;

                    // The handlers are attached to newly created providers on each pass, so no
                    // provider ever has them subscribed twice.
                    remoteProvider.ChangesApplied += new EventHandler<DbChangesAppliedEventArgs>(remoteSSP_ChangesApplied);

                    localProvider.ApplyChangeFailed += new EventHandler<DbApplyChangeFailedEventArgs>(dbProvider_ApplyChangeFailed);
                    remoteProvider.ApplyChangeFailed += new EventHandler<DbApplyChangeFailedEventArgs>(dbProvider_ApplyChangeFailed);

                    syncORCH.LocalProvider = localProvider;
                    syncORCH.RemoteProvider = remoteProvider;
                    syncORCH.Direction = scope_orders[i];

                    // Recorded before syncing so the conflict handler can tell which side raised a
                    // failure.
                    _localProviderDatabase = localProvider.Connection.Database.ToString();
                    _remoteProviderDatabase = remoteProvider.Connection.Database.ToString();

                    // Reset so that conflict summaries and transaction counts never mix two
                    // scopes.
                    _conflictTable = "";
                    _conflictDatabase = "";
                    _conflictCount_ErrorsOccured = 0;
                    _conflictCount_LocalDeleteRemoteDelete = 0;
                    _conflictCount_LocalDeleteRemoteUpdate = 0;
                    _conflictCount_LocalInsertRemoteInsert = 0;
                    _conflictCount_LocalUpdateRemoteDelete = 0;
                    _conflictCount_LocalUpdateRemoteUpdate = 0;
                    _transactionCount = 0;

                    try
                    {
                        MiscFunctions.UpdateLogFile("DoSync: " + "About to sync scope: " + scopes[i]);
                        SyncOperationStatistics syncStats = syncORCH.Synchronize();

                        // Inside the try block, so a scope that throws reports no progress. The
                        // first scope reports 0.
                        if (Status != null)
                        {
                            Status((100 * i) / scopes.Length, e);
                        }

                        // The handler only flushes a table when the next one starts, so the last
                        // table of the scope is summarised here.
                        if (_conflictTable != "")
                        {
                            // dump out count of summary from the unfinished table
                            sbMessages.Clear();
                            sbMessages.AppendLine("Conflicts detected in " + _conflictDatabase + " table " + _conflictTable);
                            sbMessages.AppendLine(" " + _conflictCount_ErrorsOccured.ToString() + " ErrorsOccured");
                            sbMessages.AppendLine(" " + _conflictCount_LocalDeleteRemoteDelete.ToString() + " LocalDeleteRemoteDelete");
                            sbMessages.AppendLine(" " + _conflictCount_LocalDeleteRemoteUpdate.ToString() + " LocalDeleteRemoteUpdate");
                            sbMessages.AppendLine(" " + _conflictCount_LocalInsertRemoteInsert.ToString() + " LocalInsertRemoteInsert");
                            sbMessages.AppendLine(" " + _conflictCount_LocalUpdateRemoteDelete.ToString() + " LocalUpdateRemoteDelete");
                            sbMessages.AppendLine(" " + _conflictCount_LocalUpdateRemoteUpdate.ToString() + " LocalUpdateRemoteUpdate");
                            sbMessages.AppendLine();

                            MiscFunctions.UpdateLogFile(sbMessages.ToString());
                        }
                        sbMessages.Clear();
                        sbMessages.AppendLine(scopes[i] + ": synchronized");
                        sbMessages.AppendLine(syncStats.DownloadChangesApplied + " download changes applied");
                        sbMessages.AppendLine(syncStats.DownloadChangesFailed + " download changes failed");
                        sbMessages.AppendLine(syncStats.UploadChangesApplied + " upload changes applied");
                        sbMessages.AppendLine(syncStats.UploadChangesFailed + " upload changes failed");

                        MiscFunctions.UpdateLogFile("DoSync: " + sbMessages);
                    }
                    catch (Exception ex)
                    {
                        ErrCount++;
                        new SoldarixException("DoSync: Synchronization failed - " + ex.Message, ex, showSyncErr);
                        MiscFunctions.UpdateLogFile("DoSync: Synchronization exception - " + ex.Message);
                    }

                }
                SoldarixClientDBEntities entities = new SoldarixClientDBEntities();
                // The registration check above has found a row, so First() has at least one row to
                // return.
                tblDevices device = entities.tblDevices.First();
                // SaveChanges runs in finally, so the sync date is still saved if reading or
                // comparing the version fails.
                try
                {
                    device.lastsync_date = System.DateTime.Now;
                    // The install date only moves when the stored version differs from the running
                    // assembly's version.
                    if (device.software_version != MiscFunctions.AssemblyVersion())
                    {
                        device.software_version = MiscFunctions.AssemblyVersion();
                        device.software_installed_date = System.DateTime.Now;
                    }
                }
                finally
                {
                    entities.SaveChanges();
                }
            }
            finally
            {
                // Runs on every exit, including the early returns, so a later DoSync call can
                // start.
                isRunningSync = false;
            }
        }

        private void SyncApplyChangeFailedEvent()
        {
            string s = "xxx";
            if (e is ApplyChangeFailedEventArgs)
            {
                ApplyChangeFailedEventArgs ssp = (ApplyChangeFailedEventArgs)e;
                MiscFunctions.UpdateLogFile("** APPLY CHANGE FAILURE AT " + s.ToUpper() + " **");
                // Get the table that failed
                MiscFunctions.UpdateLogFile("Table for which failure occurred: " +
                      ssp.TableMetadata.TableName);
                // Get the exception that caused the failure
                MiscFunctions.UpdateLogFile("Error message: " +
                                  ssp.Error.Message);
            }
        }

        /// <summary>
        /// Ensures every scope exists on the client. A registration check comes first and loads
        /// m_device when no code is cached. With force set, the client's whole sync store is
        /// removed before rebuilding. Each scope is either plain, copied from the server's
        /// description, or a template-derived per-device scope.
        /// </summary>
        public void ProvisionClient(bool force)
        {
            if (BriveLio.Properties.Settings.Default.LogDebugMessages)
                MiscFunctions.UpdateLogFile("force=" + force);

            MiscFunctions.UpdateLogFile("========================= STARTING SYNC PROVISION CHECKING PROCESS =========================");

            if (!IsRegistered())
            {
                new SoldarixException("This PC has not been registered.", showSyncErr);
                MiscFunctions.UpdateLogFile("This PC has not been registered...aborting scope provisioning");
                return;
            }

            if (MiscFunctions.IsConnectedToInternet() == false)
            {
                MiscFunctions.UpdateLogFile("No internet connection...aborting sync provisioning");
                return;
            }

            SqlConnection cn = new SqlConnection(m_client);
            SqlConnection cnServer = new SqlConnection(m_server);

            //if force then we're doing an initialisation - need to deprovision and start again
            if (force)
            { 
                MiscFunctions.UpdateLogFile("ProvisionClient: Deprovision sync store");
                var deprovisionClient = new SqlSyncScopeDeprovisioning(cn);
                deprovisionClient.ObjectSchema = "dbo";
                deprovisionClient.DeprovisionStore();
            }

            try
            {
                // Parallel to scopeTypes. Scope entries are provisioned from server scopes of the
                // same name, and Template entries are provisioned as "<name>_<code>".
                string[] strScopes = new string[] { "InitLookups",
                                                "DeviceSpec", 
                                                "Client_v3", 
                                                "Times_v2", 
                                                "Final", 
                                                "PCLookups",
                                                "PCDetails",
                                                "Device"};

                SqlSyncScopeProvisioningType[] scopeTypes = new SqlSyncScopeProvisioningType[]
                                                {SqlSyncScopeProvisioningType.Scope,
                                                 SqlSyncScopeProvisioningType.Template, 
                                                 SqlSyncScopeProvisioningType.Template, 
                                                 SqlSyncScopeProvisioningType.Scope, 
                                                 SqlSyncScopeProvisioningType.Scope, 
                                                 SqlSyncScopeProvisioningType.Template, 
                                                 SqlSyncScopeProvisioningType.Template, 
                                                 SqlSyncScopeProvisioningType.Template
                                                };

                for (int i = 0; i < strScopes.Length; i++)
                {
                    string s = strScopes[i];

                    #region Non parameterised scopes
                    if (scopeTypes[i] == SqlSyncScopeProvisioningType.Scope)
                    {
                        MiscFunctions.UpdateLogFile("ProvisionClient: Checking provisioning scope - " + s);
                        try
                        {
                            DbSyncScopeDescription scopeDesc = SqlSyncDescriptionBuilder.GetDescriptionForScope(s, cnServer);
                            SqlSyncScopeProvisioning clientCfg = new SqlSyncScopeProvisioning(cn, scopeDesc, scopeTypes[i]);

                            // Provisions the client only when the scope is missing, and uses a
                            // fixed 300-second timeout instead of the configured one.
                            if (!clientCfg.ScopeExists(s))
                            {
                                MiscFunctions.UpdateLogFile("ProvisionClient: Creating provisioning scope - " + s);
                                clientCfg.CommandTimeout = 300;
                                clientCfg.Apply();
                            }
                        }
                        catch (Exception ex)
                        {
                            MiscFunctions.UpdateLogFile("ProvisionClient: scope - " + s + " exception :" + ex.Message);
                            // Errors containing "Could not create a scope" are swallowed. Any
                            // other error leaves the loop, so the remaining scopes are skipped and
                            // the outer catch logs the error.
                            if (!ex.Message.Contains("Could not create a scope"))
                            {
                                throw ex;
                            }
                        }
                    }
                    #endregion
                    #region Parameterised scopes
                    else
                    {
                        //Parameterised scopes
                        string devicescope = s + "_" + m_pccode;

                        MiscFunctions.UpdateLogFile("ProvisionClient: Checking provisioning scope " + devicescope + " based on server templates " + s);
                        SqlSyncScopeProvisioning serverconfig = new SqlSyncScopeProvisioning(cnServer);

                        // A new server scope is only created when none exists, so existing filter
                        // values are never rewritten here.
                        if (!serverconfig.ScopeExists(devicescope))
                        {
                            MiscFunctions.UpdateLogFile("ProvisionClient: Creating server provisioning scope " + devicescope + " based on template " + s);
                            serverconfig.ObjectSchema = "dbo";
                            serverconfig.PopulateFromTemplate(devicescope, s);

                            // Filter values come from the cached device row. Most tables filter on
                            // client_id, tblPC and tblReader on device_id, and tblDevices on the
                            // unique id.
                            switch (s)
                            {
                                case ("DeviceSpec"):
                                    serverconfig.Tables["tblLocations"].FilterParameters["@client_id"].Value = m_device.client_id;
                                    serverconfig.Tables["tblLocationPPE"].FilterParameters["@client_id"].Value = m_device.client_id;
                                    break;
                                case ("Client_v3"):
                                    serverconfig.Tables["tblSuppliers"].FilterParameters["@client_id"].Value = m_device.client_id;
                                    serverconfig.Tables["tblUsers"].FilterParameters["@client_id"].Value = m_device.client_id;
                                    serverconfig.Tables["tblFingerPrints"].FilterParameters["@client_id"].Value = m_device.client_id;
                                    serverconfig.Tables["tblUserLocations"].FilterParameters["@client_id"].Value = m_device.client_id;
                                    serverconfig.Tables["tblUserPPE"].FilterParameters["@client_id"].Value = m_device.client_id;
                                    serverconfig.Tables["tblSupplierTrades"].FilterParameters["@client_id"].Value = m_device.client_id;
                                    break;
                                case ("PCLookups"):
                                    serverconfig.Tables["tblTrades"].FilterParameters["@client_id"].Value = m_device.client_id;
                                    break;
                                case ("PCDetails"):
                                    serverconfig.Tables["tblPC"].FilterParameters["@device_id"].Value = m_device.device_id;
                                    serverconfig.Tables["tblCSCS"].FilterParameters["@client_id"].Value = m_device.client_id;
                                    serverconfig.Tables["tblBREEAMTemplate"].FilterParameters["@client_id"].Value = m_device.client_id;
                                    serverconfig.Tables["tblReader"].FilterParameters["@device_id"].Value = m_device.device_id;
                                    break;
                                case ("Device"):
                                    serverconfig.Tables["tblDevices"].FilterParameters["@deviceuniqueid"].Value = m_pccode;
                                    break;
                                default:
                                    break;
                            }
                            serverconfig.UserComment = "Data for device = " + m_pccode;
                            serverconfig.CommandTimeout = BriveLio.Properties.Settings.Default.SyncCommandTimeout;

                            serverconfig.Apply();

                            // After a new server scope is created, any client copy of that name is
                            // removed so the step below rebuilds it from the new description. A
                            // failure is counted and logged, and the method carries on.
                            MiscFunctions.UpdateLogFile("ProvisionClient: Deprovisioning client scope - " + devicescope);
                            SqlSyncScopeDeprovisioning deprovisionClient = new SqlSyncScopeDeprovisioning(cn);
                            deprovisionClient.ObjectSchema = "dbo";

                            try
                            {
                                deprovisionClient.DeprovisionScope(devicescope);
                            }
                            catch (Exception ex)
                            {
                                ErrCount++;
                                new SoldarixException("ProvisionClient2: Deprovision client scope " + devicescope + " failed, exception - " +  ex.Message, ex, showSyncErr);
                                MiscFunctions.UpdateLogFile("ProvisionClient2: Deprovision client scope " + devicescope + " failed, exception - " + ex.Message);
                            }
                        }

                        // Provisions the client scope from the server's description if it is
                        // missing. Errors are counted and logged, and the loop moves on to the
                        // next scope.
                        try
                        {
                            DbSyncScopeDescription scopeDesc = SqlSyncDescriptionBuilder.GetDescriptionForScope(devicescope, cnServer);
                            SqlSyncScopeProvisioning clientconfig = new SqlSyncScopeProvisioning(cn, scopeDesc);
                            clientconfig.ObjectSchema = "dbo";

                            if (!clientconfig.ScopeExists(devicescope))
                            {
                                MiscFunctions.UpdateLogFile("ProvisionClient: Creating client scope provision - " + devicescope);
                                clientconfig.Apply();
                            }
                        }
                        catch (Exception ex)
                        {
                            ErrCount++;
                            new SoldarixException("ProvisionClient3: Check/create scope " + devicescope + " failed, exception - " + ex.Message, ex, showSyncErr);
                            MiscFunctions.UpdateLogFile("ProvisionClient3: Check/create scope " + devicescope + " failed, exception - " + ex.Message);
                        }

                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                // Catches errors rethrown from the plain-scope branch or raised by server-side
                // template provisioning, and logs the full exception text.
                MiscFunctions.UpdateLogFile("ProvisionClient3: Check/create scope error: " + ex.ToString());
            }
            finally
            {
                // Both connections are closed whether provisioning succeeded or not.
                cn.Close();
                cnServer.Close();
            }
        }
    }
}
