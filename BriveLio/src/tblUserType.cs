/*
 * Defines an Entity Framework entity for a user type, keyed by an integer id, with an optional
 * name. It also has a collection navigation to every tblUser in the "tblUserTypetblUser"
 * association. DataContract with IsReference set preserves shared object references, so a type and
 * its users can be serialized without looping.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BriveLio
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "SoldarixModel", Name = "tblUserType")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class tblUserType : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblUserType object.
        /// </summary>
        /// <param name="user_type_id">Initial value of the user_type_id property.</param>
        public static tblUserType CreatetblUserType(global::System.Int32 user_type_id)
        {
            // Only the key is set here; user_type_name stays null until it is assigned.
            tblUserType tblUserType = new tblUserType();
            tblUserType.user_type_id = user_type_id;
            return tblUserType;
        }

        #endregion

        #region Primitive Properties
  
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 user_type_id
        {
            get
            {
                return _user_type_id;
            }
            set
            {
                // An equal value is skipped, so re-assigning the current key raises no change
                // events.
                if (_user_type_id != value)
                {
                    ReportPropertyChanging("user_type_id");
                    _user_type_id = StructuralObject.SetValidValue(value, "user_type_id");
                    ReportPropertyChanged("user_type_id");
                }
            }
        }
        private global::System.Int32 _user_type_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String user_type_name
        {
            get
            {
                return _user_type_name;
            }
            set
            {
                ReportPropertyChanging("user_type_name");
                // The extra true argument marks the string as nullable, so null is stored as-is
                // rather than rejected.
                _user_type_name = StructuralObject.SetValidValue(value, true, "user_type_name");
                ReportPropertyChanged("user_type_name");
            }
        }
        private global::System.String _user_type_name;

        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblUserTypetblUser", "tblUser")]
        public EntityCollection<tblUser> tblUsers
        {
            get
            {
                // GetRelatedCollection returns the live EntityCollection of related users. Adding
                // or removing items changes the relationship, not just a list.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblUser>("SoldarixModel.tblUserTypetblUser", "tblUser");
            }
            set
            {
                // Assigning null is ignored; a non-null collection is handed to
                // InitializeRelatedCollection to attach it.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblUser>("SoldarixModel.tblUserTypetblUser", "tblUser", value);
                }
            }
        }

        #endregion
    }
}
