#region EDM Relationship Metadata

[assembly: System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("SoldarixModel", "tblDevicetblPC", "tblDevice", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(BriveLio.tblDevice), "tblPC", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(BriveLio.tblPC))]

#endregion

namespace BriveLio
{
    using System;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblDevice")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblDevice : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tblDevice object.
        /// </summary>
        /// <param name="device_id">Initial value of the device_id property.</param>
        /// <param name="device_name">Initial value of the device_name property.</param>
        /// <param name="client_id">Initial value of the client_id property.</param>
        /// <param name="network_id">Initial value of the network_id property.</param>
        /// <param name="device_model_id">Initial value of the device_model_id property.</param>
        /// <param name="sync_freq">Initial value of the sync_freq property.</param>
        /// <param name="db_password">Initial value of the db_password property.</param>
        /// <param name="pin">Initial value of the pin property.</param>
        /// <param name="imei">Initial value of the imei property.</param>
        /// <param name="tz_offset">Initial value of the tz_offset property.</param>
        /// <param name="is_forced_install">Initial value of the is_forced_install property.</param>
        /// <param name="is_showexit_btn">Initial value of the is_showexit_btn property.</param>
        /// <param name="is_update_available">Initial value of the is_update_available property.</param>
        public static tblDevice CreatetblDevice(global::System.Int32 device_id, global::System.String device_name, global::System.Int32 client_id, global::System.Int32 network_id, global::System.Int32 device_model_id, global::System.Int32 sync_freq, global::System.String db_password, global::System.String pin, global::System.String imei, global::System.Int32 tz_offset, global::System.Boolean is_forced_install, global::System.Boolean is_showexit_btn, global::System.Boolean is_update_available)
        {
            tblDevice tblDevice = new tblDevice();
            tblDevice.device_id = device_id;
            tblDevice.device_name = device_name;
            tblDevice.client_id = client_id;
            tblDevice.network_id = network_id;
            tblDevice.device_model_id = device_model_id;
            tblDevice.sync_freq = sync_freq;
            tblDevice.db_password = db_password;
            tblDevice.pin = pin;
            tblDevice.imei = imei;
            tblDevice.tz_offset = tz_offset;
            tblDevice.is_forced_install = is_forced_install;
            tblDevice.is_showexit_btn = is_showexit_btn;
            tblDevice.is_update_available = is_update_available;
            return tblDevice;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 device_id
        {
            get
            {
                return _device_id;
            }
            set
            {
                if (_device_id != value)
                {
                    ReportPropertyChanging("device_id");
                    _device_id = StructuralObject.SetValidValue(value, "device_id");
                    ReportPropertyChanged("device_id");
                }
            }
        }
        private global::System.Int32 _device_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String device_name
        {
            get
            {
                return _device_name;
            }
            set
            {
                ReportPropertyChanging("device_name");
                _device_name = StructuralObject.SetValidValue(value, false, "device_name");
                ReportPropertyChanged("device_name");
            }
        }
        private global::System.String _device_name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 client_id
        {
            get
            {
                return _client_id;
            }
            set
            {
                ReportPropertyChanging("client_id");
                _client_id = StructuralObject.SetValidValue(value, "client_id");
                ReportPropertyChanged("client_id");
            }
        }
        private global::System.Int32 _client_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 network_id
        {
            get
            {
                return _network_id;
            }
            set
            {
                ReportPropertyChanging("network_id");
                _network_id = StructuralObject.SetValidValue(value, "network_id");
                ReportPropertyChanged("network_id");
            }
        }
        private global::System.Int32 _network_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 device_model_id
        {
            get
            {
                return _device_model_id;
            }
            set
            {
                ReportPropertyChanging("device_model_id");
                _device_model_id = StructuralObject.SetValidValue(value, "device_model_id");
                ReportPropertyChanged("device_model_id");
            }
        }
        private global::System.Int32 _device_model_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 sync_freq
        {
            get
            {
                return _sync_freq;
            }
            set
            {
                ReportPropertyChanging("sync_freq");
                _sync_freq = StructuralObject.SetValidValue(value, "sync_freq");
                ReportPropertyChanged("sync_freq");
            }
        }
        private global::System.Int32 _sync_freq;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String db_password
        {
            get
            {
                return _db_password;
            }
            set
            {
                ReportPropertyChanging("db_password");
                _db_password = StructuralObject.SetValidValue(value, false, "db_password");
                ReportPropertyChanged("db_password");
            }
        }
        private global::System.String _db_password;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String innovatrics_key
        {
            get
            {
                return _innovatrics_key;
            }
            set
            {
                ReportPropertyChanging("innovatrics_key");
                _innovatrics_key = StructuralObject.SetValidValue(value, true, "innovatrics_key");
                ReportPropertyChanged("innovatrics_key");
            }
        }
        private global::System.String _innovatrics_key;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String mobile_number
        {
            get
            {
                return _mobile_number;
            }
            set
            {
                ReportPropertyChanging("mobile_number");
                _mobile_number = StructuralObject.SetValidValue(value, true, "mobile_number");
                ReportPropertyChanged("mobile_number");
            }
        }
        private global::System.String _mobile_number;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String pin
        {
            get
            {
                return _pin;
            }
            set
            {
                ReportPropertyChanging("pin");
                _pin = StructuralObject.SetValidValue(value, false, "pin");
                ReportPropertyChanged("pin");
            }
        }
        private global::System.String _pin;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String imei
        {
            get
            {
                return _imei;
            }
            set
            {
                ReportPropertyChanging("imei");
                _imei = StructuralObject.SetValidValue(value, false, "imei");
                ReportPropertyChanged("imei");
            }
        }
        private global::System.String _imei;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String imsi
        {
            get
            {
                return _imsi;
            }
            set
            {
                ReportPropertyChanging("imsi");
                _imsi = StructuralObject.SetValidValue(value, true, "imsi");
                ReportPropertyChanged("imsi");
            }
        }
        private global::System.String _imsi;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String sim
        {
            get
            {
                return _sim;
            }
            set
            {
                ReportPropertyChanging("sim");
                _sim = StructuralObject.SetValidValue(value, true, "sim");
                ReportPropertyChanged("sim");
            }
        }
        private global::System.String _sim;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String os
        {
            get
            {
                return _os;
            }
            set
            {
                ReportPropertyChanging("os");
                _os = StructuralObject.SetValidValue(value, true, "os");
                ReportPropertyChanged("os");
            }
        }
        private global::System.String _os;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String deviceuniqueid
        {
            get
            {
                return _deviceuniqueid;
            }
            set
            {
                ReportPropertyChanging("deviceuniqueid");
                _deviceuniqueid = StructuralObject.SetValidValue(value, true, "deviceuniqueid");
                ReportPropertyChanged("deviceuniqueid");
            }
        }
        private global::System.String _deviceuniqueid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 tz_offset
        {
            get
            {
                return _tz_offset;
            }
            set
            {
                ReportPropertyChanging("tz_offset");
                _tz_offset = StructuralObject.SetValidValue(value, "tz_offset");
                ReportPropertyChanged("tz_offset");
            }
        }
        private global::System.Int32 _tz_offset;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tz_name
        {
            get
            {
                return _tz_name;
            }
            set
            {
                ReportPropertyChanging("tz_name");
                _tz_name = StructuralObject.SetValidValue(value, true, "tz_name");
                ReportPropertyChanged("tz_name");
            }
        }
        private global::System.String _tz_name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String software_version
        {
            get
            {
                return _software_version;
            }
            set
            {
                ReportPropertyChanging("software_version");
                _software_version = StructuralObject.SetValidValue(value, true, "software_version");
                ReportPropertyChanged("software_version");
            }
        }
        private global::System.String _software_version;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String software_version_url
        {
            get
            {
                return _software_version_url;
            }
            set
            {
                ReportPropertyChanging("software_version_url");
                _software_version_url = StructuralObject.SetValidValue(value, true, "software_version_url");
                ReportPropertyChanged("software_version_url");
            }
        }
        private global::System.String _software_version_url;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> software_check_date
        {
            get
            {
                return _software_check_date;
            }
            set
            {
                ReportPropertyChanging("software_check_date");
                _software_check_date = StructuralObject.SetValidValue(value, "software_check_date");
                ReportPropertyChanged("software_check_date");
            }
        }
        private Nullable<global::System.DateTime> _software_check_date;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> software_installed_date
        {
            get
            {
                return _software_installed_date;
            }
            set
            {
                ReportPropertyChanging("software_installed_date");
                _software_installed_date = StructuralObject.SetValidValue(value, "software_installed_date");
                ReportPropertyChanged("software_installed_date");
            }
        }
        private Nullable<global::System.DateTime> _software_installed_date;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean is_forced_install
        {
            get
            {
                return _is_forced_install;
            }
            set
            {
                ReportPropertyChanging("is_forced_install");
                _is_forced_install = StructuralObject.SetValidValue(value, "is_forced_install");
                ReportPropertyChanged("is_forced_install");
            }
        }
        private global::System.Boolean _is_forced_install;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean is_showexit_btn
        {
            get
            {
                return _is_showexit_btn;
            }
            set
            {
                ReportPropertyChanging("is_showexit_btn");
                _is_showexit_btn = StructuralObject.SetValidValue(value, "is_showexit_btn");
                ReportPropertyChanged("is_showexit_btn");
            }
        }
        private global::System.Boolean _is_showexit_btn;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean is_update_available
        {
            get
            {
                return _is_update_available;
            }
            set
            {
                ReportPropertyChanging("is_update_available");
                _is_update_available = StructuralObject.SetValidValue(value, "is_update_available");
                ReportPropertyChanged("is_update_available");
            }
        }
        private global::System.Boolean _is_update_available;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> lastsync_date
        {
            get
            {
                return _lastsync_date;
            }
            set
            {
                ReportPropertyChanging("lastsync_date");
                _lastsync_date = StructuralObject.SetValidValue(value, "lastsync_date");
                ReportPropertyChanged("lastsync_date");
            }
        }
        private Nullable<global::System.DateTime> _lastsync_date;
        #endregion
    
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblDevicetblPC", "tblPC")]
        public EntityCollection<tblPC> tblPCs
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblPC>("SoldarixModel.tblDevicetblPC", "tblPC");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblPC>("SoldarixModel.tblDevicetblPC", "tblPC", value);
                }
            }
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblDeviceError")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblDeviceError : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tblDeviceError object.
        /// </summary>
        /// <param name="error_guid">Initial value of the error_guid property.</param>
        /// <param name="device_id">Initial value of the device_id property.</param>
        public static tblDeviceError CreatetblDeviceError(global::System.Guid error_guid, global::System.Int32 device_id)
        {
            tblDeviceError tblDeviceError = new tblDeviceError();
            tblDeviceError.error_guid = error_guid;
            tblDeviceError.device_id = device_id;
            return tblDeviceError;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid error_guid
        {
            get
            {
                return _error_guid;
            }
            set
            {
                if (_error_guid != value)
                {
                    ReportPropertyChanging("error_guid");
                    _error_guid = StructuralObject.SetValidValue(value, "error_guid");
                    ReportPropertyChanged("error_guid");
                }
            }
        }
        private global::System.Guid _error_guid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 device_id
        {
            get
            {
                return _device_id;
            }
            set
            {
                ReportPropertyChanging("device_id");
                _device_id = StructuralObject.SetValidValue(value, "device_id");
                ReportPropertyChanged("device_id");
            }
        }
        private global::System.Int32 _device_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String exception_type
        {
            get
            {
                return _exception_type;
            }
            set
            {
                ReportPropertyChanging("exception_type");
                _exception_type = StructuralObject.SetValidValue(value, true, "exception_type");
                ReportPropertyChanged("exception_type");
            }
        }
        private global::System.String _exception_type;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String error_message
        {
            get
            {
                return _error_message;
            }
            set
            {
                ReportPropertyChanging("error_message");
                _error_message = StructuralObject.SetValidValue(value, true, "error_message");
                ReportPropertyChanged("error_message");
            }
        }
        private global::System.String _error_message;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String exception_message
        {
            get
            {
                return _exception_message;
            }
            set
            {
                ReportPropertyChanging("exception_message");
                _exception_message = StructuralObject.SetValidValue(value, true, "exception_message");
                ReportPropertyChanged("exception_message");
            }
        }
        private global::System.String _exception_message;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String exception_innerexception
        {
            get
            {
                return _exception_innerexception;
            }
            set
            {
                ReportPropertyChanging("exception_innerexception");
                _exception_innerexception = StructuralObject.SetValidValue(value, true, "exception_innerexception");
                ReportPropertyChanged("exception_innerexception");
            }
        }
        private global::System.String _exception_innerexception;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String exception_stacktrace
        {
            get
            {
                return _exception_stacktrace;
            }
            set
            {
                ReportPropertyChanging("exception_stacktrace");
                _exception_stacktrace = StructuralObject.SetValidValue(value, true, "exception_stacktrace");
                ReportPropertyChanged("exception_stacktrace");
            }
        }
        private global::System.String _exception_stacktrace;
        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblEvacuationType")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblEvacuationType : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tblEvacuationType object.
        /// </summary>
        /// <param name="evac_type_id">Initial value of the evac_type_id property.</param>
        /// <param name="evac_type_name">Initial value of the evac_type_name property.</param>
        public static tblEvacuationType CreatetblEvacuationType(global::System.Int32 evac_type_id, global::System.String evac_type_name)
        {
            tblEvacuationType tblEvacuationType = new tblEvacuationType();
            tblEvacuationType.evac_type_id = evac_type_id;
            tblEvacuationType.evac_type_name = evac_type_name;
            return tblEvacuationType;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 evac_type_id
        {
            get
            {
                return _evac_type_id;
            }
            set
            {
                if (_evac_type_id != value)
                {
                    ReportPropertyChanging("evac_type_id");
                    _evac_type_id = StructuralObject.SetValidValue(value, "evac_type_id");
                    ReportPropertyChanged("evac_type_id");
                }
            }
        }
        private global::System.Int32 _evac_type_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String evac_type_name
        {
            get
            {
                return _evac_type_name;
            }
            set
            {
                ReportPropertyChanging("evac_type_name");
                _evac_type_name = StructuralObject.SetValidValue(value, false, "evac_type_name");
                ReportPropertyChanged("evac_type_name");
            }
        }
        private global::System.String _evac_type_name;

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblEvacuationUser")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblEvacuationUser : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tblEvacuationUser object.
        /// </summary>
        /// <param name="evac_user_guid">Initial value of the evac_user_guid property.</param>
        /// <param name="evac_guid">Initial value of the evac_guid property.</param>
        /// <param name="user_guid">Initial value of the user_guid property.</param>
        public static tblEvacuationUser CreatetblEvacuationUser(global::System.Guid evac_user_guid, global::System.Guid evac_guid, global::System.Guid user_guid)
        {
            tblEvacuationUser tblEvacuationUser = new tblEvacuationUser();
            tblEvacuationUser.evac_user_guid = evac_user_guid;
            tblEvacuationUser.evac_guid = evac_guid;
            tblEvacuationUser.user_guid = user_guid;
            return tblEvacuationUser;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid evac_user_guid
        {
            get
            {
                return _evac_user_guid;
            }
            set
            {
                if (_evac_user_guid != value)
                {
                    ReportPropertyChanging("evac_user_guid");
                    _evac_user_guid = StructuralObject.SetValidValue(value, "evac_user_guid");
                    ReportPropertyChanged("evac_user_guid");
                }
            }
        }
        private global::System.Guid _evac_user_guid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid evac_guid
        {
            get
            {
                return _evac_guid;
            }
            set
            {
                ReportPropertyChanging("evac_guid");
                _evac_guid = StructuralObject.SetValidValue(value, "evac_guid");
                ReportPropertyChanged("evac_guid");
            }
        }
        private global::System.Guid _evac_guid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid user_guid
        {
            get
            {
                return _user_guid;
            }
            set
            {
                ReportPropertyChanging("user_guid");
                _user_guid = StructuralObject.SetValidValue(value, "user_guid");
                ReportPropertyChanged("user_guid");
            }
        }
        private global::System.Guid _user_guid;
        #endregion
    }

    #endregion

}
