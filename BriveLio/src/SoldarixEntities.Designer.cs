using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BriveLio
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblTrade")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class tblTrade : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblTrade object.
        /// </summary>
        /// <param name="trade_id">Initial value of the trade_id property.</param>
        /// <param name="client_id">Initial value of the client_id property.</param>
        public static tblTrade CreatetblTrade(global::System.Int32 trade_id, global::System.Int32 client_id)
        {
            tblTrade tblTrade = new tblTrade();
            tblTrade.trade_id = trade_id;
            tblTrade.client_id = client_id;
            return tblTrade;
        }

        #endregion
        #region Simple Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 trade_id
        {
            get
            {
                return _trade_id;
            }
            set
            {
                if (_trade_id != value)
                {
                    OntradeIdChanging(value);
                    ReportPropertyChanging("trade_id");
                    _trade_id = StructuralObject.SetValidValue(value, "trade_id");
                    ReportPropertyChanged("trade_id");
                    OntradeIdChanged();
                }
            }
        }
        private global::System.Int32 _trade_id;
        partial void OntradeIdChanging(global::System.Int32 value);
        partial void OntradeIdChanged();
    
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
                Onclient_idChanging(value);
                ReportPropertyChanging("client_id");
                _client_id = StructuralObject.SetValidValue(value, "client_id");
                ReportPropertyChanged("client_id");
                Onclient_idChanged();
            }
        }
        private global::System.Int32 _client_id;
        partial void Onclient_idChanging(global::System.Int32 value);
        partial void Onclient_idChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String trade_name
        {
            get
            {
                return _trade_name;
            }
            set
            {
                Ontrade_nameChanging(value);
                ReportPropertyChanging("trade_name");
                _trade_name = StructuralObject.SetValidValue(value, true, "trade_name");
                ReportPropertyChanged("trade_name");
                Ontrade_nameChanged();
            }
        }
        private global::System.String _trade_name;
        partial void Ontrade_nameChanging(global::System.String value);
        partial void Ontrade_nameChanged();

        #endregion
    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblTradetblSupplierTrade", "tblSupplierTrade")]
        public EntityCollection<tblSupplierTrade> tblSupplierTrades
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblSupplierTrade>("SoldarixModel.tblTradetblSupplierTrade", "tblSupplierTrade");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblSupplierTrade>("SoldarixModel.tblTradetblSupplierTrade", "tblSupplierTrade", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblUser")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class tblUser : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblUser object.
        /// </summary>
        /// <param name="user_guid">Initial value of the user_guid property.</param>
        /// <param name="client_id">Initial value of the client_id property.</param>
        /// <param name="supplier_guid">Initial value of the supplier_guid property.</param>
        /// <param name="user_type_id">Initial value of the user_type_id property.</param>
        /// <param name="first_name">Initial value of the first_name property.</param>
        /// <param name="last_name">Initial value of the last_name property.</param>
        /// <param name="is_offline">Initial value of the is_offline property.</param>
        public static tblUser CreatetblUser(global::System.Guid user_guid, global::System.Int32 client_id, global::System.Guid supplier_guid, global::System.Int32 user_type_id, global::System.String first_name, global::System.String last_name, global::System.Boolean is_offline)
        {
            tblUser tblUser = new tblUser();
            tblUser.user_guid = user_guid;
            tblUser.client_id = client_id;
            tblUser.supplier_guid = supplier_guid;
            tblUser.user_type_id = user_type_id;
            tblUser.first_name = first_name;
            tblUser.last_name = last_name;
            tblUser.is_offline = is_offline;
            return tblUser;
        }

        #endregion
        #region Simple Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid user_guid
        {
            get
            {
                return _user_guid;
            }
            set
            {
                if (_user_guid != value)
                {
                    Onuser_guidChanging(value);
                    ReportPropertyChanging("user_guid");
                    _user_guid = StructuralObject.SetValidValue(value, "user_guid");
                    ReportPropertyChanged("user_guid");
                    Onuser_guidChanged();
                }
            }
        }
        private global::System.Guid _user_guid;
        partial void Onuser_guidChanging(global::System.Guid value);
        partial void Onuser_guidChanged();
    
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
                Onclient_idChanging(value);
                ReportPropertyChanging("client_id");
                _client_id = StructuralObject.SetValidValue(value, "client_id");
                ReportPropertyChanged("client_id");
                Onclient_idChanged();
            }
        }
        private global::System.Int32 _client_id;
        partial void Onclient_idChanging(global::System.Int32 value);
        partial void Onclient_idChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid supplier_guid
        {
            get
            {
                return _supplier_guid;
            }
            set
            {
                Onsupplier_guidChanging(value);
                ReportPropertyChanging("supplier_guid");
                _supplier_guid = StructuralObject.SetValidValue(value, "supplier_guid");
                ReportPropertyChanged("supplier_guid");
                Onsupplier_guidChanged();
            }
        }
        private global::System.Guid _supplier_guid;
        partial void Onsupplier_guidChanging(global::System.Guid value);
        partial void Onsupplier_guidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 user_type_id
        {
            get
            {
                return _user_type_id;
            }
            set
            {
                Onuser_type_idChanging(value);
                ReportPropertyChanging("user_type_id");
                _user_type_id = StructuralObject.SetValidValue(value, "user_type_id");
                ReportPropertyChanged("user_type_id");
                Onuser_type_idChanged();
            }
        }
        private global::System.Int32 _user_type_id;
        partial void Onuser_type_idChanging(global::System.Int32 value);
        partial void Onuser_type_idChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String first_name
        {
            get
            {
                return _first_name;
            }
            set
            {
                Onfirst_nameChanging(value);
                ReportPropertyChanging("first_name");
                _first_name = StructuralObject.SetValidValue(value, false, "first_name");
                ReportPropertyChanged("first_name");
                Onfirst_nameChanged();
            }
        }
        private global::System.String _first_name;
        partial void Onfirst_nameChanging(global::System.String value);
        partial void Onfirst_nameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String last_name
        {
            get
            {
                return _last_name;
            }
            set
            {
                Onlast_nameChanging(value);
                ReportPropertyChanging("last_name");
                _last_name = StructuralObject.SetValidValue(value, false, "last_name");
                ReportPropertyChanged("last_name");
                Onlast_nameChanged();
            }
        }
        private global::System.String _last_name;
        partial void Onlast_nameChanging(global::System.String value);
        partial void Onlast_nameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                OnmobileChanging(value);
                ReportPropertyChanging("mobile");
                _mobile = StructuralObject.SetValidValue(value, true, "mobile");
                ReportPropertyChanged("mobile");
                OnmobileChanged();
            }
        }
        private global::System.String _mobile;
        partial void OnmobileChanging(global::System.String value);
        partial void OnmobileChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean is_offline
        {
            get
            {
                return _is_offline;
            }
            set
            {
                Onis_offlineChanging(value);
                ReportPropertyChanging("is_offline");
                _is_offline = StructuralObject.SetValidValue(value, "is_offline");
                ReportPropertyChanged("is_offline");
                Onis_offlineChanged();
            }
        }
        private global::System.Boolean _is_offline;
        partial void Onis_offlineChanging(global::System.Boolean value);
        partial void Onis_offlineChanged();

        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblSuppliertblUser", "tblSupplier")]
        public tblSupplier tblSupplier
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblSupplier>("SoldarixModel.tblSuppliertblUser", "tblSupplier").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblSupplier>("SoldarixModel.tblSuppliertblUser", "tblSupplier").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblSupplier> tblSupplierReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblSupplier>("SoldarixModel.tblSuppliertblUser", "tblSupplier");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BriveLio.tblSupplier>("SoldarixModel.tblSuppliertblUser", "tblSupplier", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblUserTypetblUser", "tblUserType")]
        public tblUserType tblUserType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblUserType>("SoldarixModel.tblUserTypetblUser", "tblUserType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblUserType>("SoldarixModel.tblUserTypetblUser", "tblUserType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblUserType> tblUserTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblUserType>("SoldarixModel.tblUserTypetblUser", "tblUserType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BriveLio.tblUserType>("SoldarixModel.tblUserTypetblUser", "tblUserType", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblUsertblUserLocation", "tblUserLocation")]
        public EntityCollection<tblUserLocation> tblUserLocations
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblUserLocation>("SoldarixModel.tblUsertblUserLocation", "tblUserLocation");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblUserLocation>("SoldarixModel.tblUsertblUserLocation", "tblUserLocation", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblUsertblCSCS", "tblCSCS")]
        public EntityCollection<tblCSCS> tblCSC
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblCSCS>("SoldarixModel.tblUsertblCSCS", "tblCSCS");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblCSCS>("SoldarixModel.tblUsertblCSCS", "tblCSCS", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblUsertblUserPPE", "tblUserPPE")]
        public EntityCollection<tblUserPPE> tblUserPPEs
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblUserPPE>("SoldarixModel.tblUsertblUserPPE", "tblUserPPE");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblUserPPE>("SoldarixModel.tblUsertblUserPPE", "tblUserPPE", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblUsertblFingerPrint", "tblFingerPrint")]
        public EntityCollection<tblFingerPrint> tblFingerPrints
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblFingerPrint>("SoldarixModel.tblUsertblFingerPrint", "tblFingerPrint");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblFingerPrint>("SoldarixModel.tblUsertblFingerPrint", "tblFingerPrint", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "FK_tblBREEAM_tblUsers", "tblBREEAM")]
        public EntityCollection<tblBREEAM> tblBREEAMs
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblBREEAM>("SoldarixModel.FK_tblBREEAM_tblUsers", "tblBREEAM");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblBREEAM>("SoldarixModel.FK_tblBREEAM_tblUsers", "tblBREEAM", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "FK_tblBREEAMTemplate_tblUsers", "tblBREEAMTemplate")]
        public EntityCollection<tblBREEAMTemplate> tblBREEAMTemplates
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblBREEAMTemplate>("SoldarixModel.FK_tblBREEAMTemplate_tblUsers", "tblBREEAMTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblBREEAMTemplate>("SoldarixModel.FK_tblBREEAMTemplate_tblUsers", "tblBREEAMTemplate", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblUsertblTime", "tblTime")]
        public EntityCollection<tblTime> tblTimes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblTime>("SoldarixModel.tblUsertblTime", "tblTime");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblTime>("SoldarixModel.tblUsertblTime", "tblTime", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblUserLocation")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class tblUserLocation : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblUserLocation object.
        /// </summary>
        /// <param name="user_location_guid">Initial value of the user_location_guid property.</param>
        /// <param name="user_guid">Initial value of the user_guid property.</param>
        /// <param name="location_id">Initial value of the location_id property.</param>
        /// <param name="is_jobsafety">Initial value of the is_jobsafety property.</param>
        /// <param name="is_inducted">Initial value of the is_inducted property.</param>
        public static tblUserLocation CreatetblUserLocation(global::System.Guid user_location_guid, global::System.Guid user_guid, global::System.Int32 location_id, global::System.Boolean is_jobsafety, global::System.Boolean is_inducted)
        {
            tblUserLocation tblUserLocation = new tblUserLocation();
            tblUserLocation.user_location_guid = user_location_guid;
            tblUserLocation.user_guid = user_guid;
            tblUserLocation.location_id = location_id;
            tblUserLocation.is_jobsafety = is_jobsafety;
            tblUserLocation.is_inducted = is_inducted;
            return tblUserLocation;
        }

        #endregion
        #region Simple Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid user_location_guid
        {
            get
            {
                return _user_location_guid;
            }
            set
            {
                if (_user_location_guid != value)
                {
                    Onuser_location_guidChanging(value);
                    ReportPropertyChanging("user_location_guid");
                    _user_location_guid = StructuralObject.SetValidValue(value, "user_location_guid");
                    ReportPropertyChanged("user_location_guid");
                    Onuser_location_guidChanged();
                }
            }
        }
        private global::System.Guid _user_location_guid;
        partial void Onuser_location_guidChanging(global::System.Guid value);
        partial void Onuser_location_guidChanged();
    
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
                Onuser_guidChanging(value);
                ReportPropertyChanging("user_guid");
                _user_guid = StructuralObject.SetValidValue(value, "user_guid");
                ReportPropertyChanged("user_guid");
                Onuser_guidChanged();
            }
        }
        private global::System.Guid _user_guid;
        partial void Onuser_guidChanging(global::System.Guid value);
        partial void Onuser_guidChanged();
    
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
                Onlocation_idChanging(value);
                ReportPropertyChanging("location_id");
                _location_id = StructuralObject.SetValidValue(value, "location_id");
                ReportPropertyChanged("location_id");
                Onlocation_idChanged();
            }
        }
        private global::System.Int32 _location_id;
        partial void Onlocation_idChanging(global::System.Int32 value);
        partial void Onlocation_idChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean is_jobsafety
        {
            get
            {
                return _is_jobsafety;
            }
            set
            {
                Onis_jobsafetyChanging(value);
                ReportPropertyChanging("is_jobsafety");
                _is_jobsafety = StructuralObject.SetValidValue(value, "is_jobsafety");
                ReportPropertyChanged("is_jobsafety");
                Onis_jobsafetyChanged();
            }
        }
        private global::System.Boolean _is_jobsafety;
        partial void Onis_jobsafetyChanging(global::System.Boolean value);
        partial void Onis_jobsafetyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean is_inducted
        {
            get
            {
                return _is_inducted;
            }
            set
            {
                Onis_inductedChanging(value);
                ReportPropertyChanging("is_inducted");
                _is_inducted = StructuralObject.SetValidValue(value, "is_inducted");
                ReportPropertyChanged("is_inducted");
                Onis_inductedChanged();
            }
        }
        private global::System.Boolean _is_inducted;
        partial void Onis_inductedChanging(global::System.Boolean value);
        partial void Onis_inductedChanged();

        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblUsertblUserLocation", "tblUser")]
        public tblUser tblUser
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblUser>("SoldarixModel.tblUsertblUserLocation", "tblUser").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblUser>("SoldarixModel.tblUsertblUserLocation", "tblUser").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblUser>("SoldarixModel.tblUsertblUserLocation", "tblUser");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BriveLio.tblUser>("SoldarixModel.tblUsertblUserLocation", "tblUser", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
