namespace BriveLio
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
using System.Data.Entity.Spatial;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblFingerPrint")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblFingerPrint : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblFingerPrint object.
        /// </summary>
        /// <param name="fingerprint_guid">Initial value of the fingerprint_guid property.</param>
        /// <param name="user_guid">Initial value of the user_guid property.</param>
        public static tblFingerPrint CreatetblFingerPrint(global::System.Guid fingerprint_guid, global::System.Guid user_guid)
        {
            tblFingerPrint tblFingerPrint = new tblFingerPrint();
            tblFingerPrint.fingerprint_guid = fingerprint_guid;
            tblFingerPrint.user_guid = user_guid;
            return tblFingerPrint;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid fingerprint_guid
        {
            get
            {
                return _fingerprint_guid;
            }
            set
            {
                if (_fingerprint_guid != value)
                {
                    ReportPropertyChanging("fingerprint_guid");
                    _fingerprint_guid = StructuralObject.SetValidValue(value, "fingerprint_guid");
                    ReportPropertyChanged("fingerprint_guid");
                }
            }
        }
        private global::System.Guid _fingerprint_guid;
        private global::System.Guid _user_guid;
        private byte[] _fingerprint_template;
    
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


        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public byte[] fingerprint_template
        {
            get
            {
                return StructuralObject.GetValidValue(_fingerprint_template) as byte[];
            }
            set
            {
                ReportPropertyChanging("fingerprint_template");
                _fingerprint_template = StructuralObject.SetValidValue(value, true, "fingerprint_template");
                ReportPropertyChanged("fingerprint_template");
            }
        }


        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblUsertblFingerPrint", "tblUser")]
        public tblUser tblUser
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblUser>("SoldarixModel.tblUsertblFingerPrint", "tblUser").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblUser>("SoldarixModel.tblUsertblFingerPrint", "tblUser").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblUser> tblUserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblUser>("SoldarixModel.tblUsertblFingerPrint", "tblUser");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblUser>("SoldarixModel.tblUsertblFingerPrint", "tblUser", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblLocation")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblLocation : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblLocation object.
        /// </summary>
        /// <param name="location_id">Initial value of the location_id property.</param>
        /// <param name="location_guid">Initial value of the location_guid property.</param>
        /// <param name="location_name">Initial value of the location_name property.</param>
        /// <param name="gps_latitude">Initial value of the gps_latitude property.</param>
        /// <param name="gps_longitude">Initial value of the gps_longitude property.</param>
        /// <param name="gps_perimeter">Initial value of the gps_perimeter property.</param>
        /// <param name="use_BREEAM">Initial value of the use_BREEAM property.</param>
        public static tblLocation CreatetblLocation(global::System.Int32 location_id, global::System.Guid location_guid, global::System.String location_name, global::System.Decimal gps_latitude, global::System.Decimal gps_longitude, global::System.Int32 gps_perimeter, global::System.Boolean use_BREEAM)
        {
            tblLocation tblLocation = new tblLocation();
            tblLocation.location_id = location_id;
            tblLocation.location_guid = location_guid;
            tblLocation.location_name = location_name;
            tblLocation.gps_latitude = gps_latitude;
            tblLocation.gps_longitude = gps_longitude;
            tblLocation.gps_perimeter = gps_perimeter;
            tblLocation.use_BREEAM = use_BREEAM;
            return tblLocation;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 location_id
        {
            get
            {
                return _location_id;
            }
            set
            {
                if (_location_id != value)
                {
                    ReportPropertyChanging("location_id");
                    _location_id = StructuralObject.SetValidValue(value, "location_id");
                    ReportPropertyChanged("location_id");
                }
            }
        }
        private global::System.Int32 _location_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid location_guid
        {
            get
            {
                return _location_guid;
            }
            set
            {
                ReportPropertyChanging("location_guid");
                _location_guid = StructuralObject.SetValidValue(value, "location_guid");
                ReportPropertyChanged("location_guid");
            }
        }
        private global::System.Guid _location_guid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> client_id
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
        private Nullable<global::System.Int32> _client_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String location_name
        {
            get
            {
                return _location_name;
            }
            set
            {
                ReportPropertyChanging("location_name");
                _location_name = StructuralObject.SetValidValue(value, false, "location_name");
                ReportPropertyChanged("location_name");
            }
        }
        private global::System.String _location_name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal gps_latitude
        {
            get
            {
                return _gps_latitude;
            }
            set
            {
                ReportPropertyChanging("gps_latitude");
                _gps_latitude = StructuralObject.SetValidValue(value, "gps_latitude");
                ReportPropertyChanged("gps_latitude");
            }
        }
        private global::System.Decimal _gps_latitude;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal gps_longitude
        {
            get
            {
                return _gps_longitude;
            }
            set
            {
                ReportPropertyChanging("gps_longitude");
                _gps_longitude = StructuralObject.SetValidValue(value, "gps_longitude");
                ReportPropertyChanged("gps_longitude");
            }
        }
        private global::System.Decimal _gps_longitude;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 gps_perimeter
        {
            get
            {
                return _gps_perimeter;
            }
            set
            {
                ReportPropertyChanging("gps_perimeter");
                _gps_perimeter = StructuralObject.SetValidValue(value, "gps_perimeter");
                ReportPropertyChanged("gps_perimeter");
            }
        }
        private global::System.Int32 _gps_perimeter;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String hs_text
        {
            get
            {
                return _hs_text;
            }
            set
            {
                ReportPropertyChanging("hs_text");
                _hs_text = StructuralObject.SetValidValue(value, true, "hs_text");
                ReportPropertyChanged("hs_text");
            }
        }
        private global::System.String _hs_text;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean use_BREEAM
        {
            get
            {
                return _use_BREEAM;
            }
            set
            {
                ReportPropertyChanging("use_BREEAM");
                _use_BREEAM = StructuralObject.SetValidValue(value, "use_BREEAM");
                ReportPropertyChanged("use_BREEAM");
            }
        }
        private global::System.Boolean _use_BREEAM;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> use_signature
        {
            get
            {
                return _use_signature;
            }
            set
            {
                ReportPropertyChanging("use_signature");
                _use_signature = StructuralObject.SetValidValue(value, "use_signature");
                ReportPropertyChanged("use_signature");
            }
        }
        private Nullable<global::System.Boolean> _use_signature;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblLocationtblUserPPE", "tblUserPPE")]
        public EntityCollection<tblUserPPE> tblUserPPEs
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblUserPPE>("SoldarixModel.tblLocationtblUserPPE", "tblUserPPE");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblUserPPE>("SoldarixModel.tblLocationtblUserPPE", "tblUserPPE", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblLocationtblPC", "tblPC")]
        public EntityCollection<tblPC> tblPCs
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblPC>("SoldarixModel.tblLocationtblPC", "tblPC");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblPC>("SoldarixModel.tblLocationtblPC", "tblPC", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblLocationtblLocationPPE", "tblLocationPPE")]
        public EntityCollection<tblLocationPPE> tblLocationPPEs
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblLocationPPE>("SoldarixModel.tblLocationtblLocationPPE", "tblLocationPPE");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblLocationPPE>("SoldarixModel.tblLocationtblLocationPPE", "tblLocationPPE", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "FK_tblBREEAM_tblLocations", "tblBREEAM")]
        public EntityCollection<tblBREEAM> tblBREEAMs
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblBREEAM>("SoldarixModel.FK_tblBREEAM_tblLocations", "tblBREEAM");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblBREEAM>("SoldarixModel.FK_tblBREEAM_tblLocations", "tblBREEAM", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "FK_tblBREEAMTemplate_tblLocations", "tblBREEAMTemplate")]
        public EntityCollection<tblBREEAMTemplate> tblBREEAMTemplates
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblBREEAMTemplate>("SoldarixModel.FK_tblBREEAMTemplate_tblLocations", "tblBREEAMTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblBREEAMTemplate>("SoldarixModel.FK_tblBREEAMTemplate_tblLocations", "tblBREEAMTemplate", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblLocationPPE")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblLocationPPE : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblLocationPPE object.
        /// </summary>
        /// <param name="location_ppe_id">Initial value of the location_ppe_id property.</param>
        /// <param name="location_id">Initial value of the location_id property.</param>
        /// <param name="location_guid">Initial value of the location_guid property.</param>
        /// <param name="ppe_id">Initial value of the ppe_id property.</param>
        public static tblLocationPPE CreatetblLocationPPE(global::System.Int32 location_ppe_id, global::System.Int32 location_id, global::System.Guid location_guid, global::System.Int32 ppe_id)
        {
            tblLocationPPE tblLocationPPE = new tblLocationPPE();
            tblLocationPPE.location_ppe_id = location_ppe_id;
            tblLocationPPE.location_id = location_id;
            tblLocationPPE.location_guid = location_guid;
            tblLocationPPE.ppe_id = ppe_id;
            return tblLocationPPE;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 location_ppe_id
        {
            get
            {
                return _location_ppe_id;
            }
            set
            {
                if (_location_ppe_id != value)
                {
                    ReportPropertyChanging("location_ppe_id");
                    _location_ppe_id = StructuralObject.SetValidValue(value, "location_ppe_id");
                    ReportPropertyChanged("location_ppe_id");
                }
            }
        }
        private global::System.Int32 _location_ppe_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 location_id
        {
            get
            {
                return _location_id;
            }
            set
            {
                ReportPropertyChanging("location_id");
                _location_id = StructuralObject.SetValidValue(value, "location_id");
                ReportPropertyChanged("location_id");
            }
        }
        private global::System.Int32 _location_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid location_guid
        {
            get
            {
                return _location_guid;
            }
            set
            {
                ReportPropertyChanging("location_guid");
                _location_guid = StructuralObject.SetValidValue(value, "location_guid");
                ReportPropertyChanged("location_guid");
            }
        }
        private global::System.Guid _location_guid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ppe_id
        {
            get
            {
                return _ppe_id;
            }
            set
            {
                ReportPropertyChanging("ppe_id");
                _ppe_id = StructuralObject.SetValidValue(value, "ppe_id");
                ReportPropertyChanged("ppe_id");
            }
        }
        private global::System.Int32 _ppe_id;


        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblLocationtblLocationPPE", "tblLocation")]
        public tblLocation tblLocation
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblLocation>("SoldarixModel.tblLocationtblLocationPPE", "tblLocation").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblLocation>("SoldarixModel.tblLocationtblLocationPPE", "tblLocation").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblLocation> tblLocationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblLocation>("SoldarixModel.tblLocationtblLocationPPE", "tblLocation");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblLocation>("SoldarixModel.tblLocationtblLocationPPE", "tblLocation", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblPPEtblLocationPPE", "tblPPE")]
        public tblPPE tblPPE
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPPE>("SoldarixModel.tblPPEtblLocationPPE", "tblPPE").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPPE>("SoldarixModel.tblPPEtblLocationPPE", "tblPPE").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblPPE> tblPPEReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPPE>("SoldarixModel.tblPPEtblLocationPPE", "tblPPE");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblPPE>("SoldarixModel.tblPPEtblLocationPPE", "tblPPE", value);
                }
            }
        }

        #endregion
    }
}
