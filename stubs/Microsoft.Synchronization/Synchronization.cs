// Stand-in for the Sync Framework (Microsoft.Synchronization, .Data and .Data.SqlServer), which
// syncs two SQL Server databases. No served package does that here, so this stand-in moves no
// data: Synchronize reports no changes, no scope exists, and provisioning and deprovisioning do
// nothing.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;

namespace Microsoft.Synchronization
{
    public enum SyncDirectionOrder
    {
        Download,
        Upload,
        UploadAndDownload,
        DownloadAndUpload
    }

    public class SyncOperationStatistics
    {
        public int DownloadChangesApplied { get; set; }
        public int DownloadChangesFailed { get; set; }
        public int UploadChangesApplied { get; set; }
        public int UploadChangesFailed { get; set; }
    }

    public class SyncOrchestrator
    {
        public object LocalProvider { get; set; }
        public object RemoteProvider { get; set; }
        public SyncDirectionOrder Direction { get; set; }

        public SyncOperationStatistics Synchronize()
        {
            return new SyncOperationStatistics();
        }
    }
}

namespace Microsoft.Synchronization.Data
{
    public enum DbConflictType
    {
        ErrorsOccurred,
        LocalDeleteRemoteDelete,
        LocalDeleteRemoteUpdate,
        LocalInsertRemoteInsert,
        LocalUpdateRemoteDelete,
        LocalUpdateRemoteUpdate
    }

    public enum ApplyAction
    {
        Continue,
        RetryWithForceWrite
    }

    public enum DbSyncCreationOption
    {
        CreateOrUseExisting
    }

    public class DbSyncConflict
    {
        public DataTable LocalChange { get; set; }
        public DataTable RemoteChange { get; set; }
        public DbConflictType Type { get; set; }
    }

    public class DbApplyChangeFailedEventArgs : EventArgs
    {
        public DbConnection Connection { get; set; }
        public DbSyncConflict Conflict { get; set; }
        public Exception Error { get; set; }
        public ApplyAction Action { get; set; }
    }

    public class DbChangesAppliedEventArgs : EventArgs
    {
    }

    public class DbSyncTableMetadata
    {
        public string TableName { get; set; }
    }

    public class ApplyChangeFailedEventArgs : EventArgs
    {
        public DbSyncTableMetadata TableMetadata { get; set; }
        public Exception Error { get; set; }
    }

    public class DbSyncScopeDescription
    {
    }
}

namespace Microsoft.Synchronization.Data.SqlServer
{
    public enum SqlSyncScopeProvisioningType
    {
        Scope,
        Template
    }

    public class SqlSyncProvider
    {
        /// <summary>
        /// Only the connection is kept and the scope name is dropped, whereas the real provider is
        /// bound to the named scope it is given.
        /// </summary>
        public SqlSyncProvider(string scopeName, SqlConnection connection)
        {
            Connection = connection;
        }

        public DbConnection Connection { get; private set; }
        public int CommandTimeout { get; set; }
        public uint MemoryDataCacheSize { get; set; }
        public long ApplicationTransactionSize { get; set; }
        /// <summary>
        /// Neither event is ever raised by this stub, since no change is applied; the real provider
        /// raises ChangesApplied after applying changes and ApplyChangeFailed when a change cannot
        /// be applied.
        /// </summary>
        public event EventHandler<DbChangesAppliedEventArgs> ChangesApplied;
        public event EventHandler<DbApplyChangeFailedEventArgs> ApplyChangeFailed;
    }

    public class SqlSyncFilterParameter
    {
        public object Value { get; set; }
    }

    public class SqlSyncTableProvisioning
    {
        public AnyKey<SqlSyncFilterParameter> FilterParameters { get; } = new AnyKey<SqlSyncFilterParameter>();
    }

    /// <summary>
    /// Gives a new value for a name it does not hold yet.
    /// </summary>
    public class AnyKey<T> : Dictionary<string, T> where T : new()
    {
        public new T this[string key]
        {
            get
            {
                T value;
                if (!TryGetValue(key, out value))
                {
                    value = new T();
                    Add(key, value);
                }
                return value;
            }
        }
    }

    public class SqlSyncScopeProvisioning
    {
        public SqlSyncScopeProvisioning(SqlConnection connection)
        {
        }

        public SqlSyncScopeProvisioning(SqlConnection connection, DbSyncScopeDescription scope)
        {
        }

        public SqlSyncScopeProvisioning(SqlConnection connection, DbSyncScopeDescription scope, SqlSyncScopeProvisioningType type)
        {
        }

        public int CommandTimeout { get; set; }
        public string ObjectSchema { get; set; }
        public string UserComment { get; set; }
        public AnyKey<SqlSyncTableProvisioning> Tables { get; } = new AnyKey<SqlSyncTableProvisioning>();

        public bool ScopeExists(string scopeName)
        {
            return false;
        }

        public void Apply()
        {
        }

        public void PopulateFromTemplate(string scopeName, string templateName)
        {
        }

        public void SetCreateTriggersDefault(DbSyncCreationOption option)
        {
        }
    }

    public static class SqlSyncDescriptionBuilder
    {
        public static DbSyncScopeDescription GetDescriptionForScope(string scopeName, SqlConnection connection)
        {
            // Gives an empty description without touching the connection, whereas the real builder
            // reads the named scope's tables from the database.
            return new DbSyncScopeDescription();
        }
    }

    public class SqlSyncScopeDeprovisioning
    {
        public SqlSyncScopeDeprovisioning(SqlConnection connection)
        {
        }

        public string ObjectSchema { get; set; }

        public void DeprovisionScope(string scopeName)
        {
        }

        public void DeprovisionStore()
        {
        }
    }
}
