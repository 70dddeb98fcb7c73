/*
 * Defines an Entity Framework entity that links one user to one PPE item at one location, keyed by
 * its own Guid. It holds the link as two scalar ids and a Guid (user_guid, location_id, ppe_id),
 * and also as three navigation properties for tblUser, tblPPE and tblLocation. Those navigation
 * properties read and write through the relationship manager that EntityObject supplies. Each
 * setter wraps its store in ReportPropertyChanging and ReportPropertyChanged, so the object
 * context's change tracker sees the edit. The DataContract, DataMember and XmlIgnore attributes
 * choose which members each serializer writes.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BriveLio
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "SoldarixModel", Name = "tblUserPPE")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class tblUserPPE : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblUserPPE object.
        /// </summary>
        /// <param name="user_ppe_guid">Initial value of the user_ppe_guid property.</param>
        /// <param name="user_guid">Initial value of the user_guid property.</param>
        /// <param name="location_id">Initial value of the location_id property.</param>
        /// <param name="ppe_id">Initial value of the ppe_id property.</param>
        public static tblUserPPE CreatetblUserPPE(global::System.Guid user_ppe_guid, global::System.Guid user_guid, global::System.Int32 location_id, global::System.Int32 ppe_id)
        {
            // Only the four non-nullable scalars are set here, so the related tblPPE, tblUser and
            // tblLocation entities stay unset until assigned or loaded. For example,
            // CreatetblUserPPE(g1, g2, 3, 7) gives key g1, user g2, location 3 and PPE 7.
            tblUserPPE tblUserPPE = new tblUserPPE();
            tblUserPPE.user_ppe_guid = user_ppe_guid;
            tblUserPPE.user_guid = user_guid;
            tblUserPPE.location_id = location_id;
            tblUserPPE.ppe_id = ppe_id;
            return tblUserPPE;
        }

        #endregion

        #region Primitive Properties
  
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid user_ppe_guid
        {
            get
            {
                return _user_ppe_guid;
            }
            set
            {
                // Because this is the entity key, assigning the value it already holds does
                // nothing and raises no change events. Entity Framework does not allow the key of
                // an entity it is already tracking to be changed.
                if (_user_ppe_guid != value)
                {
                    ReportPropertyChanging("user_ppe_guid");
                    // For a non-nullable Guid there is nothing to reject, so SetValidValue hands
                    // the value back unchanged; the property name is passed so any error can name
                    // the property.
                    _user_ppe_guid = StructuralObject.SetValidValue(value, "user_ppe_guid");
                    ReportPropertyChanged("user_ppe_guid");
                }
            }
        }
        private global::System.Guid _user_ppe_guid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid user_guid
        {
            get
            {
                return _user_guid;
            }
            set
            {
                // Non-key setters have no equality check, so assigning the same Guid still raises
                // both change notifications. For a tracked entity that can mark the property as
                // modified.
                ReportPropertyChanging("user_guid");
                _user_guid = StructuralObject.SetValidValue(value, "user_guid");
                ReportPropertyChanged("user_guid");
            }
        }
        private global::System.Guid _user_guid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 location_id
        {
            get
            {
                return _location_id;
            }
            set
            {
                // The same unconditional notify-store-notify order applies here: the changing
                // event must come before the field write so the tracker can record the old value.
                ReportPropertyChanging("location_id");
                _location_id = StructuralObject.SetValidValue(value, "location_id");
                ReportPropertyChanged("location_id");
            }
        }
        private global::System.Int32 _location_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 ppe_id
        {
            get
            {
                return _ppe_id;
            }
            set
            {
                // ppe_id is a plain column value, and writing it here does not by itself set the
                // tblPPE navigation property in the same object.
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
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblPPEtblUserPPE", "tblPPE")]
        public tblPPE tblPPE
        {
            get
            {
                // The relationship is found by its qualified association name and the target role
                // "tblPPE". Value is null when no related tblPPE is attached or loaded, so callers
                // must check for null before using it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPPE>("SoldarixModel.tblPPEtblUserPPE", "tblPPE").Value;
            }
            // Assigning Value changes the relationship in the relationship manager rather than
            // writing a field. Assigning null removes the related entity from this end.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPPE>("SoldarixModel.tblPPEtblUserPPE", "tblPPE").Value = value;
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
                // This exposes the EntityReference itself, so callers can use it to load the
                // related tblPPE or check whether it has been loaded; Browsable(false) keeps it
                // out of designer property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPPE>("SoldarixModel.tblPPEtblUserPPE", "tblPPE");
            }
            set
            {
                // A null reference is ignored, so the existing relationship stays in place. A
                // non-null one is passed to InitializeRelatedReference, which attaches it to this
                // entity, as a serializer does when rebuilding the object.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblPPE>("SoldarixModel.tblPPEtblUserPPE", "tblPPE", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblUsertblUserPPE", "tblUser")]
        public tblUser tblUser
        {
            get
            {
                // This reads the tblUser side in the same way as tblPPE, through the
                // "tblUsertblUserPPE" association, and it too can be null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblUser>("SoldarixModel.tblUsertblUserPPE", "tblUser").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblUser>("SoldarixModel.tblUsertblUserPPE", "tblUser").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblUser>("SoldarixModel.tblUsertblUserPPE", "tblUser");
            }
            set
            {
                // As with the other references, assigning null here changes nothing.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblUser>("SoldarixModel.tblUsertblUserPPE", "tblUser", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SoldarixModel", "tblLocationtblUserPPE", "tblLocation")]
        public tblLocation tblLocation
        {
            get
            {
                // The location comes from the "tblLocationtblUserPPE" association with target role
                // "tblLocation". XmlIgnore and SoapIgnore leave it out of XML output, while
                // DataMember keeps it in data-contract output.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblLocation>("SoldarixModel.tblLocationtblUserPPE", "tblLocation").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblLocation>("SoldarixModel.tblLocationtblUserPPE", "tblLocation").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblLocation>("SoldarixModel.tblLocationtblUserPPE", "tblLocation");
            }
            set
            {
                // A null value skips initialization, so the existing location relationship is
                // kept.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblLocation>("SoldarixModel.tblLocationtblUserPPE", "tblLocation", value);
                }
            }
        }

        #endregion
    }
}
