using System;

namespace BriveLio
{
    #region tblPC
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblPC")]
    public partial class tblPC : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblPC object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="device_id">Initial value of the device_id property.</param>
        /// <param name="location_id">Initial value of the location_id property.</param>
        /// <param name="door_timings">Initial value of the door_timings property.</param>
        /// <param name="automatic_sign_out">Initial value of the automatic_sign_out property.</param>
        /// <param name="mandatory_csc">Initial value of the mandatory_csc property.</param>
        /// <param name="enabled">Initial value of the enabled property.</param>
        /// <param name="last_net2_event_id">Initial value of the last_net2_event_id property.</param>
        public static tblPC CreatetblPC(global::System.Int32 id, global::System.Int32 device_id, global::System.Int32 location_id, global::System.Int32 door_timings, global::System.Boolean automatic_sign_out, global::System.Boolean mandatory_csc, global::System.Boolean enabled, global::System.Int32 last_net2_event_id)
        {
            tblPC tblPC = new tblPC();
            tblPC.id = id;
            tblPC.device_id = device_id;
            tblPC.location_id = location_id;
            tblPC.door_timings = door_timings;
            tblPC.automatic_sign_out = automatic_sign_out;
            tblPC.mandatory_csc = mandatory_csc;
            tblPC.enabled = enabled;
            tblPC.last_net2_event_id = last_net2_event_id;
            return tblPC;
        }

        #endregion
        #region Primitive Properties
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    OnidChanging(value);
                    ReportPropertyChanging("id");
                    _id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "id");
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private global::System.Int32 _id;
        partial void OnidChanging(global::System.Int32 value);
        partial void OnidChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 device_id
        {
            get
            {
                return _device_id;
            }
            set
            {
                Ondevice_idChanging(value);
                ReportPropertyChanging("device_id");
                _device_id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "device_id");
                ReportPropertyChanged("device_id");
                Ondevice_idChanged();
            }
        }
        private global::System.Int32 _device_id;
        partial void Ondevice_idChanging(global::System.Int32 value);
        partial void Ondevice_idChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 location_id
        {
            get
            {
                return _location_id;
            }
            set
            {
                Onlocation_idChanging(value);
                ReportPropertyChanging("location_id");
                _location_id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "location_id");
                ReportPropertyChanged("location_id");
                Onlocation_idChanged();
            }
        }
        private global::System.Int32 _location_id;
        partial void Onlocation_idChanging(global::System.Int32 value);
        partial void Onlocation_idChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 door_timings
        {
            get
            {
                return _door_timings;
            }
            set
            {
                Ondoor_timingsChanging(value);
                ReportPropertyChanging("door_timings");
                _door_timings = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "door_timings");
                ReportPropertyChanged("door_timings");
                Ondoor_timingsChanged();
            }
        }
        private global::System.Int32 _door_timings;
        partial void Ondoor_timingsChanging(global::System.Int32 value);
        partial void Ondoor_timingsChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean automatic_sign_out
        {
            get
            {
                return _automatic_sign_out;
            }
            set
            {
                Onautomatic_sign_outChanging(value);
                ReportPropertyChanging("automatic_sign_out");
                _automatic_sign_out = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "automatic_sign_out");
                ReportPropertyChanged("automatic_sign_out");
                Onautomatic_sign_outChanged();
            }
        }
        private global::System.Boolean _automatic_sign_out;
        partial void Onautomatic_sign_outChanging(global::System.Boolean value);
        partial void Onautomatic_sign_outChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> sign_out_time
        {
            get
            {
                return _sign_out_time;
            }
            set
            {
                Onsign_out_timeChanging(value);
                ReportPropertyChanging("sign_out_time");
                _sign_out_time = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "sign_out_time");
                ReportPropertyChanged("sign_out_time");
                Onsign_out_timeChanged();
            }
        }
        private Nullable<global::System.TimeSpan> _sign_out_time;
        partial void Onsign_out_timeChanging(Nullable<global::System.TimeSpan> value);
        partial void Onsign_out_timeChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean mandatory_csc
        {
            get
            {
                return _mandatory_csc;
            }
            set
            {
                Onmandatory_cscChanging(value);
                ReportPropertyChanging("mandatory_csc");
                _mandatory_csc = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "mandatory_csc");
                ReportPropertyChanged("mandatory_csc");
                Onmandatory_cscChanged();
            }
        }
        private global::System.Boolean _mandatory_csc;
        partial void Onmandatory_cscChanging(global::System.Boolean value);
        partial void Onmandatory_cscChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                OnenabledChanging(value);
                ReportPropertyChanging("enabled");
                _enabled = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "enabled");
                ReportPropertyChanged("enabled");
                OnenabledChanged();
            }
        }
        private global::System.Boolean _enabled;
        partial void OnenabledChanging(global::System.Boolean value);
        partial void OnenabledChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 last_net2_event_id
        {
            get
            {
                return _last_net2_event_id;
            }
            set
            {
                Onlast_net2_event_idChanging(value);
                ReportPropertyChanging("last_net2_event_id");
                _last_net2_event_id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "last_net2_event_id");
                ReportPropertyChanged("last_net2_event_id");
                Onlast_net2_event_idChanged();
            }
        }
        private global::System.Int32 _last_net2_event_id;
        partial void Onlast_net2_event_idChanging(global::System.Int32 value);
        partial void Onlast_net2_event_idChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String net2_password
        {
            get
            {
                return _net2_password;
            }
            set
            {
                Onnet2_passwordChanging(value);
                ReportPropertyChanging("net2_password");
                _net2_password = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "net2_password");
                ReportPropertyChanged("net2_password");
                Onnet2_passwordChanged();
            }
        }
        private global::System.String _net2_password;
        partial void Onnet2_passwordChanging(global::System.String value);
        partial void Onnet2_passwordChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String net2_host
        {
            get
            {
                return _net2_host;
            }
            set
            {
                Onnet2_hostChanging(value);
                ReportPropertyChanging("net2_host");
                _net2_host = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "net2_host");
                ReportPropertyChanged("net2_host");
                Onnet2_hostChanged();
            }
        }
        private global::System.String _net2_host;
        partial void Onnet2_hostChanging(global::System.String value);
        partial void Onnet2_hostChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> net2_port
        {
            get
            {
                return _net2_port;
            }
            set
            {
                Onnet2_portChanging(value);
                ReportPropertyChanging("net2_port");
                _net2_port = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "net2_port");
                ReportPropertyChanged("net2_port");
                Onnet2_portChanged();
            }
        }
        private Nullable<global::System.Int32> _net2_port;
        partial void Onnet2_portChanging(Nullable<global::System.Int32> value);
        partial void Onnet2_portChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String net2_user
        {
            get
            {
                return _net2_user;
            }
            set
            {
                Onnet2_userChanging(value);
                ReportPropertyChanging("net2_user");
                _net2_user = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "net2_user");
                ReportPropertyChanged("net2_user");
                Onnet2_userChanged();
            }
        }
        private global::System.String _net2_user;
        partial void Onnet2_userChanging(global::System.String value);
        partial void Onnet2_userChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String video_device
        {
            get
            {
                return _video_device;
            }
            set
            {
                Onvideo_deviceChanging(value);
                ReportPropertyChanging("video_device");
                _video_device = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "video_device");
                ReportPropertyChanged("video_device");
                Onvideo_deviceChanged();
            }
        }
        private global::System.String _video_device;
        partial void Onvideo_deviceChanging(global::System.String value);
        partial void Onvideo_deviceChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String audio_device
        {
            get
            {
                return _audio_device;
            }
            set
            {
                Onaudio_deviceChanging(value);
                ReportPropertyChanging("audio_device");
                _audio_device = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "audio_device");
                ReportPropertyChanged("audio_device");
                Onaudio_deviceChanged();
            }
        }
        private global::System.String _audio_device;
        partial void Onaudio_deviceChanging(global::System.String value);
        partial void Onaudio_deviceChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblDevicetblPC", "tblDevice")]
        public global::BriveLio.tblDevice tblDevice
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::BriveLio.tblDevice>("SoldarixModel.tblDevicetblPC", "tblDevice").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::BriveLio.tblDevice>("SoldarixModel.tblDevicetblPC", "tblDevice").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::BriveLio.tblDevice> tblDeviceReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::BriveLio.tblDevice>("SoldarixModel.tblDevicetblPC", "tblDevice");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::BriveLio.tblDevice>("SoldarixModel.tblDevicetblPC", "tblDevice", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblLocationtblPC", "tblLocation")]
        public global::BriveLio.tblLocation tblLocation
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::BriveLio.tblLocation>("SoldarixModel.tblLocationtblPC", "tblLocation").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::BriveLio.tblLocation>("SoldarixModel.tblLocationtblPC", "tblLocation").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::BriveLio.tblLocation> tblLocationReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::BriveLio.tblLocation>("SoldarixModel.tblLocationtblPC", "tblLocation");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::BriveLio.tblLocation>("SoldarixModel.tblLocationtblPC", "tblLocation", value);
                }
            }
        }

        #endregion
    }
    
    #endregion

    #region tblPPE
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblPPE")]
    public partial class tblPPE : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblPPE object.
        /// </summary>
        /// <param name="ppe_id">Initial value of the ppe_id property.</param>
        /// <param name="ppe_item">Initial value of the ppe_item property.</param>
        public static tblPPE CreatetblPPE(global::System.Int32 ppe_id, global::System.String ppe_item)
        {
            tblPPE tblPPE = new tblPPE();
            tblPPE.ppe_id = ppe_id;
            tblPPE.ppe_item = ppe_item;
            return tblPPE;
        }
        #endregion
        #region Primitive Properties
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ppe_id
        {
            get
            {
                return _ppe_id;
            }
            set
            {
                if (_ppe_id != value)
                {
                    Onppe_idChanging(value);
                    ReportPropertyChanging("ppe_id");
                    _ppe_id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "ppe_id");
                    ReportPropertyChanged("ppe_id");
                    Onppe_idChanged();
                }
            }
        }
        private global::System.Int32 _ppe_id;
        partial void Onppe_idChanging(global::System.Int32 value);
        partial void Onppe_idChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ppe_item
        {
            get
            {
                return _ppe_item;
            }
            set
            {
                Onppe_itemChanging(value);
                ReportPropertyChanging("ppe_item");
                _ppe_item = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "ppe_item");
                ReportPropertyChanged("ppe_item");
                Onppe_itemChanged();
            }
        }
        private global::System.String _ppe_item;
        partial void Onppe_itemChanging(global::System.String value);
        partial void Onppe_itemChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblPPEtblUserPPE", "tblUserPPE")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::BriveLio.tblUserPPE> tblUserPPEs
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::BriveLio.tblUserPPE>("SoldarixModel.tblPPEtblUserPPE", "tblUserPPE");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::BriveLio.tblUserPPE>("SoldarixModel.tblPPEtblUserPPE", "tblUserPPE", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblPPEtblLocationPPE", "tblLocationPPE")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::BriveLio.tblLocationPPE> tblLocationPPEs
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::BriveLio.tblLocationPPE>("SoldarixModel.tblPPEtblLocationPPE", "tblLocationPPE");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::BriveLio.tblLocationPPE>("SoldarixModel.tblPPEtblLocationPPE", "tblLocationPPE", value);
                }
            }
        }

        #endregion
    }
    
    #endregion

    #region tblReader
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblReader")]
    public partial class tblReader : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblReader object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="location_id">Initial value of the location_id property.</param>
        /// <param name="isEnroller">Initial value of the IsEnroller property.</param>
        /// <param name="isEntry">Initial value of the IsEntry property.</param>
        /// <param name="isExit">Initial value of the IsExit property.</param>
        public static tblReader CreatetblReader(global::System.Guid id, global::System.Int32 location_id, global::System.Boolean isEnroller, global::System.Boolean isEntry, global::System.Boolean isExit)
        {
            tblReader tblReader = new tblReader();
            tblReader.id = id;
            tblReader.location_id = location_id;
            tblReader.IsEnroller = isEnroller;
            tblReader.IsEntry = isEntry;
            tblReader.IsExit = isExit;
            return tblReader;
        }

        #endregion
        #region Primitive Properties
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    OnidChanging(value);
                    ReportPropertyChanging("id");
                    _id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "id");
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private global::System.Guid _id;
        partial void OnidChanging(global::System.Guid value);
        partial void OnidChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 location_id
        {
            get
            {
                return _location_id;
            }
            set
            {
                Onlocation_idChanging(value);
                ReportPropertyChanging("location_id");
                _location_id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "location_id");
                ReportPropertyChanged("location_id");
                Onlocation_idChanged();
            }
        }
        private global::System.Int32 _location_id;
        partial void Onlocation_idChanging(global::System.Int32 value);
        partial void Onlocation_idChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String name
        {
            get
            {
                return _name;
            }
            set
            {
                OnnameChanging(value);
                ReportPropertyChanging("name");
                _name = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "name");
                ReportPropertyChanged("name");
                OnnameChanged();
            }
        }
        private global::System.String _name;
        partial void OnnameChanging(global::System.String value);
        partial void OnnameChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IPAddress
        {
            get
            {
                return _IPAddress;
            }
            set
            {
                OnIPAddressChanging(value);
                ReportPropertyChanging("IPAddress");
                _IPAddress = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "IPAddress");
                ReportPropertyChanged("IPAddress");
                OnIPAddressChanged();
            }
        }
        private global::System.String _IPAddress;
        partial void OnIPAddressChanging(global::System.String value);
        partial void OnIPAddressChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> MachineID
        {
            get
            {
                return _MachineID;
            }
            set
            {
                OnMachineIDChanging(value);
                ReportPropertyChanging("MachineID");
                _MachineID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MachineID");
                ReportPropertyChanged("MachineID");
                OnMachineIDChanged();
            }
        }
        private Nullable<global::System.Int32> _MachineID;
        partial void OnMachineIDChanging(Nullable<global::System.Int32> value);
        partial void OnMachineIDChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> Port
        {
            get
            {
                return _Port;
            }
            set
            {
                OnPortChanging(value);
                ReportPropertyChanging("Port");
                _Port = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "Port");
                ReportPropertyChanged("Port");
                OnPortChanged();
            }
        }
        private Nullable<global::System.Int32> _Port;
        partial void OnPortChanging(Nullable<global::System.Int32> value);
        partial void OnPortChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> FingerPosition
        {
            get
            {
                return _FingerPosition;
            }
            set
            {
                OnFingerPositionChanging(value);
                ReportPropertyChanging("FingerPosition");
                _FingerPosition = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "FingerPosition");
                ReportPropertyChanged("FingerPosition");
                OnFingerPositionChanged();
            }
        }
        private Nullable<global::System.Int32> _FingerPosition;
        partial void OnFingerPositionChanging(Nullable<global::System.Int32> value);
        partial void OnFingerPositionChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> Password
        {
            get
            {
                return _Password;
            }
            set
            {
                OnPasswordChanging(value);
                ReportPropertyChanging("Password");
                _Password = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "Password");
                ReportPropertyChanged("Password");
                OnPasswordChanged();
            }
        }
        private Nullable<global::System.Int32> _Password;
        partial void OnPasswordChanging(Nullable<global::System.Int32> value);
        partial void OnPasswordChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsEnroller
        {
            get
            {
                return _IsEnroller;
            }
            set
            {
                OnIsEnrollerChanging(value);
                ReportPropertyChanging("IsEnroller");
                _IsEnroller = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsEnroller");
                ReportPropertyChanged("IsEnroller");
                OnIsEnrollerChanged();
            }
        }
        private global::System.Boolean _IsEnroller;
        partial void OnIsEnrollerChanging(global::System.Boolean value);
        partial void OnIsEnrollerChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsEntry
        {
            get
            {
                return _IsEntry;
            }
            set
            {
                OnIsEntryChanging(value);
                ReportPropertyChanging("IsEntry");
                _IsEntry = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsEntry");
                ReportPropertyChanged("IsEntry");
                OnIsEntryChanged();
            }
        }
        private global::System.Boolean _IsEntry;
        partial void OnIsEntryChanging(global::System.Boolean value);
        partial void OnIsEntryChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsExit
        {
            get
            {
                return _IsExit;
            }
            set
            {
                OnIsExitChanging(value);
                ReportPropertyChanging("IsExit");
                _IsExit = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsExit");
                ReportPropertyChanged("IsExit");
                OnIsExitChanged();
            }
        }
        private global::System.Boolean _IsExit;
        partial void OnIsExitChanging(global::System.Boolean value);
        partial void OnIsExitChanged();

        #endregion

    }
    
    #endregion
}
