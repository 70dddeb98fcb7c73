namespace BriveLio
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="SoldarixModel", Name="tblBREEAMTemplate")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class tblBREEAMTemplate : EntityObject
    {
        public static tblBREEAMTemplate CreatetblBREEAMTemplate(global::System.Guid id, global::System.Guid user_guid, global::System.Boolean is_arrival, global::System.Int32 location_id)
        {
            tblBREEAMTemplate tblBREEAMTemplate = new tblBREEAMTemplate();
            tblBREEAMTemplate.id = id;
            tblBREEAMTemplate.user_guid = user_guid;
            tblBREEAMTemplate.is_arrival = is_arrival;
            tblBREEAMTemplate.location_id = location_id;
            return tblBREEAMTemplate;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
                    _id = StructuralObject.SetValidValue(value, "id");
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private global::System.Guid _id;
        partial void OnidChanging(global::System.Guid value);
        partial void OnidChanged();
    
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> journey_type_id
        {
            get
            {
                return _journey_type_id;
            }
            set
            {
                Onjourney_type_idChanging(value);
                ReportPropertyChanging("journey_type_id");
                _journey_type_id = StructuralObject.SetValidValue(value, "journey_type_id");
                ReportPropertyChanged("journey_type_id");
                Onjourney_type_idChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _journey_type_id;
        partial void Onjourney_type_idChanging(global::System.Nullable<global::System.Int32> value);
        partial void Onjourney_type_idChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> start_time
        {
            get
            {
                return _start_time;
            }
            set
            {
                Onstart_timeChanging(value);
                ReportPropertyChanging("start_time");
                _start_time = StructuralObject.SetValidValue(value, "start_time");
                ReportPropertyChanged("start_time");
                Onstart_timeChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _start_time;
        partial void Onstart_timeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Onstart_timeChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> end_time
        {
            get
            {
                return _end_time;
            }
            set
            {
                Onend_timeChanging(value);
                ReportPropertyChanging("end_time");
                _end_time = StructuralObject.SetValidValue(value, "end_time");
                ReportPropertyChanged("end_time");
                Onend_timeChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _end_time;
        partial void Onend_timeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Onend_timeChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> fuel_type_id
        {
            get
            {
                return _fuel_type_id;
            }
            set
            {
                Onfuel_type_idChanging(value);
                ReportPropertyChanging("fuel_type_id");
                _fuel_type_id = StructuralObject.SetValidValue(value, "fuel_type_id");
                ReportPropertyChanged("fuel_type_id");
                Onfuel_type_idChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _fuel_type_id;
        partial void Onfuel_type_idChanging(global::System.Nullable<global::System.Int32> value);
        partial void Onfuel_type_idChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> mileage
        {
            get
            {
                return _mileage;
            }
            set
            {
                OnmileageChanging(value);
                ReportPropertyChanging("mileage");
                _mileage = StructuralObject.SetValidValue(value, "mileage");
                ReportPropertyChanged("mileage");
                OnmileageChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _mileage;
        partial void OnmileageChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnmileageChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean is_arrival
        {
            get
            {
                return _is_arrival;
            }
            set
            {
                Onis_arrivalChanging(value);
                ReportPropertyChanging("is_arrival");
                _is_arrival = StructuralObject.SetValidValue(value, "is_arrival");
                ReportPropertyChanged("is_arrival");
                Onis_arrivalChanged();
            }
        }
        private global::System.Boolean _is_arrival;
        partial void Onis_arrivalChanging(global::System.Boolean value);
        partial void Onis_arrivalChanged();
    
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String postcode
        {
            get
            {
                return _postcode;
            }
            set
            {
                OnpostcodeChanging(value);
                ReportPropertyChanging("postcode");
                _postcode = StructuralObject.SetValidValue(value, true, "postcode");
                ReportPropertyChanged("postcode");
                OnpostcodeChanged();
            }
        }
        private global::System.String _postcode;
        partial void OnpostcodeChanging(global::System.String value);
        partial void OnpostcodeChanged();
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "FK_tblBREEAMTemplate_tblUsers", "tblUser")]
        public BriveLio.tblUser tblUser
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblUser>("SoldarixModel.FK_tblBREEAMTemplate_tblUsers", "tblUser").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblUser>("SoldarixModel.FK_tblBREEAMTemplate_tblUsers", "tblUser").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<BriveLio.tblUser> tblUserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblUser>("SoldarixModel.FK_tblBREEAMTemplate_tblUsers", "tblUser");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BriveLio.tblUser>("SoldarixModel.FK_tblBREEAMTemplate_tblUsers", "tblUser", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "FK_tblBREEAMTemplate_tblLocations", "tblLocation")]
        public BriveLio.tblLocation tblLocation
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblLocation>("SoldarixModel.FK_tblBREEAMTemplate_tblLocations", "tblLocation").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblLocation>("SoldarixModel.FK_tblBREEAMTemplate_tblLocations", "tblLocation").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<BriveLio.tblLocation> tblLocationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BriveLio.tblLocation>("SoldarixModel.FK_tblBREEAMTemplate_tblLocations", "tblLocation");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BriveLio.tblLocation>("SoldarixModel.FK_tblBREEAMTemplate_tblLocations", "tblLocation", value);
                }
            }
        }
    }
}
