using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;

namespace BriveLio
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblSupplier")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblSupplier : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblSupplier object.
        /// </summary>
        /// <param name="supplier_guid">Initial value of the supplier_guid property.</param>
        /// <param name="client_id">Initial value of the client_id property.</param>
        /// <param name="supplier_name">Initial value of the supplier_name property.</param>
        /// <param name="is_method_statement">Initial value of the is_method_statement property.</param>
        /// <param name="is_risk_assessment">Initial value of the is_risk_assessment property.</param>
        /// <param name="is_manager_reviewed">Initial value of the is_manager_reviewed property.</param>
        public static tblSupplier CreatetblSupplier(global::System.Guid supplier_guid, global::System.Int32 client_id, global::System.String supplier_name, global::System.Boolean is_method_statement, global::System.Boolean is_risk_assessment, global::System.Boolean is_manager_reviewed)
        {
            tblSupplier tblSupplier = new tblSupplier();
            tblSupplier.supplier_guid = supplier_guid;
            tblSupplier.client_id = client_id;
            tblSupplier.supplier_name = supplier_name;
            tblSupplier.is_method_statement = is_method_statement;
            tblSupplier.is_risk_assessment = is_risk_assessment;
            tblSupplier.is_manager_reviewed = is_manager_reviewed;
            return tblSupplier;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid supplier_guid
        {
            get
            {
                return _supplier_guid;
            }
            set
            {
                if (_supplier_guid != value)
                {
                    ReportPropertyChanging("supplier_guid");
                    _supplier_guid = StructuralObject.SetValidValue(value, "supplier_guid");
                    ReportPropertyChanged("supplier_guid");
                }
            }
        }
        private global::System.Guid _supplier_guid;
    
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
        public global::System.String supplier_name
        {
            get
            {
                return _supplier_name;
            }
            set
            {
                ReportPropertyChanging("supplier_name");
                _supplier_name = StructuralObject.SetValidValue(value, false, "supplier_name");
                ReportPropertyChanged("supplier_name");
            }
        }
        private global::System.String _supplier_name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> user_guid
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
        private Nullable<global::System.Guid> _user_guid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> acceptance_date
        {
            get
            {
                return _acceptance_date;
            }
            set
            {
                ReportPropertyChanging("acceptance_date");
                _acceptance_date = StructuralObject.SetValidValue(value, "acceptance_date");
                ReportPropertyChanged("acceptance_date");
            }
        }
        private Nullable<global::System.DateTime> _acceptance_date;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean is_method_statement
        {
            get
            {
                return _is_method_statement;
            }
            set
            {
                ReportPropertyChanging("is_method_statement");
                _is_method_statement = StructuralObject.SetValidValue(value, "is_method_statement");
                ReportPropertyChanged("is_method_statement");
            }
        }
        private global::System.Boolean _is_method_statement;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean is_risk_assessment
        {
            get
            {
                return _is_risk_assessment;
            }
            set
            {
                ReportPropertyChanging("is_risk_assessment");
                _is_risk_assessment = StructuralObject.SetValidValue(value, "is_risk_assessment");
                ReportPropertyChanged("is_risk_assessment");
            }
        }
        private global::System.Boolean _is_risk_assessment;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean is_manager_reviewed
        {
            get
            {
                return _is_manager_reviewed;
            }
            set
            {
                ReportPropertyChanging("is_manager_reviewed");
                _is_manager_reviewed = StructuralObject.SetValidValue(value, "is_manager_reviewed");
                ReportPropertyChanged("is_manager_reviewed");
            }
        }
        private global::System.Boolean _is_manager_reviewed;
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblSuppliertblUser", "tblUser")]
        public EntityCollection<tblUser> tblUsers
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblUser>("SoldarixModel.tblSuppliertblUser", "tblUser");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblUser>("SoldarixModel.tblSuppliertblUser", "tblUser", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblSuppliertblSupplierTrade", "tblSupplierTrade")]
        public EntityCollection<tblSupplierTrade> tblSupplierTrades
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblSupplierTrade>("SoldarixModel.tblSuppliertblSupplierTrade", "tblSupplierTrade");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblSupplierTrade>("SoldarixModel.tblSuppliertblSupplierTrade", "tblSupplierTrade", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblSupplierTrade")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblSupplierTrade : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblSupplierTrade object.
        /// </summary>
        /// <param name="supplier_guid">Initial value of the supplier_guid property.</param>
        /// <param name="trade_id">Initial value of the trade_id property.</param>
        /// <param name="sup_trade_guid">Initial value of the sup_trade_guid property.</param>
        public static tblSupplierTrade CreatetblSupplierTrade(global::System.Guid supplier_guid, global::System.Int32 trade_id, global::System.Guid sup_trade_guid)
        {
            tblSupplierTrade tblSupplierTrade = new tblSupplierTrade();
            tblSupplierTrade.supplier_guid = supplier_guid;
            tblSupplierTrade.trade_id = trade_id;
            tblSupplierTrade.sup_trade_guid = sup_trade_guid;
            return tblSupplierTrade;
        }
        #endregion
        #region Primitive Properties
    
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
                ReportPropertyChanging("supplier_guid");
                _supplier_guid = StructuralObject.SetValidValue(value, "supplier_guid");
                ReportPropertyChanged("supplier_guid");
            }
        }
        private global::System.Guid _supplier_guid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 trade_id
        {
            get
            {
                return _trade_id;
            }
            set
            {
                ReportPropertyChanging("trade_id");
                _trade_id = StructuralObject.SetValidValue(value, "trade_id");
                ReportPropertyChanged("trade_id");
            }
        }
        private global::System.Int32 _trade_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid sup_trade_guid
        {
            get
            {
                return _sup_trade_guid;
            }
            set
            {
                if (_sup_trade_guid != value)
                {
                    ReportPropertyChanging("sup_trade_guid");
                    _sup_trade_guid = StructuralObject.SetValidValue(value, "sup_trade_guid");
                    ReportPropertyChanged("sup_trade_guid");
                }
            }
        }
        private global::System.Guid _sup_trade_guid;
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblTradetblSupplierTrade", "tblTrade")]
        public tblTrade tblTrade
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblTrade>("SoldarixModel.tblTradetblSupplierTrade", "tblTrade").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblTrade>("SoldarixModel.tblTradetblSupplierTrade", "tblTrade").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblTrade> tblTradeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblTrade>("SoldarixModel.tblTradetblSupplierTrade", "tblTrade");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblTrade>("SoldarixModel.tblTradetblSupplierTrade", "tblTrade", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblSuppliertblSupplierTrade", "tblSupplier")]
        public tblSupplier tblSupplier
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblSupplier>("SoldarixModel.tblSuppliertblSupplierTrade", "tblSupplier").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblSupplier>("SoldarixModel.tblSuppliertblSupplierTrade", "tblSupplier").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblSupplier>("SoldarixModel.tblSuppliertblSupplierTrade", "tblSupplier");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblSupplier>("SoldarixModel.tblSuppliertblSupplierTrade", "tblSupplier", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblTime")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblTime : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblTime object.
        /// </summary>
        /// <param name="time_guid">Initial value of the time_guid property.</param>
        /// <param name="location_id">Initial value of the location_id property.</param>
        /// <param name="supplier_guid">Initial value of the supplier_guid property.</param>
        /// <param name="user_guid">Initial value of the user_guid property.</param>
        /// <param name="dow_id">Initial value of the dow_id property.</param>
        /// <param name="login_date">Initial value of the login_date property.</param>
        /// <param name="login_gps_longitude">Initial value of the login_gps_longitude property.</param>
        /// <param name="login_gps_latitude">Initial value of the login_gps_latitude property.</param>
        /// <param name="logoff_gps_longitude">Initial value of the logoff_gps_longitude property.</param>
        /// <param name="logoff_gps_latitude">Initial value of the logoff_gps_latitude property.</param>
        public static tblTime CreatetblTime(global::System.Guid time_guid, global::System.Int32 location_id, global::System.Guid supplier_guid, global::System.Guid user_guid, global::System.Int32 dow_id, global::System.DateTime login_date, global::System.Decimal login_gps_longitude, global::System.Decimal login_gps_latitude, global::System.Decimal logoff_gps_longitude, global::System.Decimal logoff_gps_latitude)
        {
            tblTime tblTime = new tblTime();
            tblTime.time_guid = time_guid;
            tblTime.location_id = location_id;
            tblTime.supplier_guid = supplier_guid;
            tblTime.user_guid = user_guid;
            tblTime.dow_id = dow_id;
            tblTime.login_date = login_date;
            tblTime.login_gps_longitude = login_gps_longitude;
            tblTime.login_gps_latitude = login_gps_latitude;
            tblTime.logoff_gps_longitude = logoff_gps_longitude;
            tblTime.logoff_gps_latitude = logoff_gps_latitude;
            return tblTime;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid time_guid
        {
            get
            {
                return _time_guid;
            }
            set
            {
                if (_time_guid != value)
                {
                    ReportPropertyChanging("time_guid");
                    _time_guid = StructuralObject.SetValidValue(value, "time_guid");
                    ReportPropertyChanged("time_guid");
                }
            }
        }
        private global::System.Guid _time_guid;
    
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
        public global::System.Guid supplier_guid
        {
            get
            {
                return _supplier_guid;
            }
            set
            {
                ReportPropertyChanging("supplier_guid");
                _supplier_guid = StructuralObject.SetValidValue(value, "supplier_guid");
                ReportPropertyChanged("supplier_guid");
            }
        }
        private global::System.Guid _supplier_guid;
    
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> user_type_id
        {
            get
            {
                return _user_type_id;
            }
            set
            {
                ReportPropertyChanging("user_type_id");
                _user_type_id = StructuralObject.SetValidValue(value, "user_type_id");
                ReportPropertyChanged("user_type_id");
            }
        }
        private Nullable<global::System.Int32> _user_type_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> visit_type_id
        {
            get
            {
                return _visit_type_id;
            }
            set
            {
                ReportPropertyChanging("visit_type_id");
                _visit_type_id = StructuralObject.SetValidValue(value, "visit_type_id");
                ReportPropertyChanged("visit_type_id");
            }
        }
        private Nullable<global::System.Int32> _visit_type_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> device_id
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
        private Nullable<global::System.Int32> _device_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 dow_id
        {
            get
            {
                return _dow_id;
            }
            set
            {
                ReportPropertyChanging("dow_id");
                _dow_id = StructuralObject.SetValidValue(value, "dow_id");
                ReportPropertyChanged("dow_id");
            }
        }
        private global::System.Int32 _dow_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime login_date
        {
            get
            {
                return _login_date;
            }
            set
            {
                ReportPropertyChanging("login_date");
                _login_date = StructuralObject.SetValidValue(value, "login_date");
                ReportPropertyChanged("login_date");
            }
        }
        private global::System.DateTime _login_date;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal login_gps_longitude
        {
            get
            {
                return _login_gps_longitude;
            }
            set
            {
                ReportPropertyChanging("login_gps_longitude");
                _login_gps_longitude = StructuralObject.SetValidValue(value, "login_gps_longitude");
                ReportPropertyChanged("login_gps_longitude");
            }
        }
        private global::System.Decimal _login_gps_longitude;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal login_gps_latitude
        {
            get
            {
                return _login_gps_latitude;
            }
            set
            {
                ReportPropertyChanging("login_gps_latitude");
                _login_gps_latitude = StructuralObject.SetValidValue(value, "login_gps_latitude");
                ReportPropertyChanged("login_gps_latitude");
            }
        }
        private global::System.Decimal _login_gps_latitude;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] login_signature
        {
            get
            {
                return StructuralObject.GetValidValue(_login_signature);
            }
            set
            {
                ReportPropertyChanging("login_signature");
                _login_signature = StructuralObject.SetValidValue(value, true, "login_signature");
                ReportPropertyChanged("login_signature");
            }
        }
        private global::System.Byte[] _login_signature;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String login_reader
        {
            get
            {
                return _login_reader;
            }
            set
            {
                ReportPropertyChanging("login_reader");
                _login_reader = StructuralObject.SetValidValue(value, true, "login_reader");
                ReportPropertyChanged("login_reader");
            }
        }
        private global::System.String _login_reader;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> logoff_date
        {
            get
            {
                return _logoff_date;
            }
            set
            {
                ReportPropertyChanging("logoff_date");
                _logoff_date = StructuralObject.SetValidValue(value, "logoff_date");
                ReportPropertyChanged("logoff_date");
            }
        }
        private Nullable<global::System.DateTime> _logoff_date;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal logoff_gps_longitude
        {
            get
            {
                return _logoff_gps_longitude;
            }
            set
            {
                ReportPropertyChanging("logoff_gps_longitude");
                _logoff_gps_longitude = StructuralObject.SetValidValue(value, "logoff_gps_longitude");
                ReportPropertyChanged("logoff_gps_longitude");
            }
        }
        private global::System.Decimal _logoff_gps_longitude;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal logoff_gps_latitude
        {
            get
            {
                return _logoff_gps_latitude;
            }
            set
            {
                ReportPropertyChanging("logoff_gps_latitude");
                _logoff_gps_latitude = StructuralObject.SetValidValue(value, "logoff_gps_latitude");
                ReportPropertyChanged("logoff_gps_latitude");
            }
        }
        private global::System.Decimal _logoff_gps_latitude;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] logoff_signature
        {
            get
            {
                return StructuralObject.GetValidValue(_logoff_signature);
            }
            set
            {
                ReportPropertyChanging("logoff_signature");
                _logoff_signature = StructuralObject.SetValidValue(value, true, "logoff_signature");
                ReportPropertyChanged("logoff_signature");
            }
        }
        private global::System.Byte[] _logoff_signature;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String logoff_reader
        {
            get
            {
                return _logoff_reader;
            }
            set
            {
                ReportPropertyChanging("logoff_reader");
                _logoff_reader = StructuralObject.SetValidValue(value, true, "logoff_reader");
                ReportPropertyChanged("logoff_reader");
            }
        }
        private global::System.String _logoff_reader;
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblUsertblTime", "tblUser")]
        public tblUser tblUser
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblUser>("SoldarixModel.tblUsertblTime", "tblUser").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblUser>("SoldarixModel.tblUsertblTime", "tblUser").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblUser>("SoldarixModel.tblUsertblTime", "tblUser");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblUser>("SoldarixModel.tblUsertblTime", "tblUser", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
