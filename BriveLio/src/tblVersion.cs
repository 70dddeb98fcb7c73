/*
 * Defines an Entity Framework entity for a version record, keyed by an integer id, with an
 * optional numeric no and an optional date. It has no navigation properties. Each setter reports
 * the change to the context's change tracker around the field write.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;

namespace BriveLio
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "SoldarixModel", Name = "tblVersion")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class tblVersion : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblVersion object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        public static tblVersion CreatetblVersion(global::System.Int32 id)
        {
            // Only the key is set, so no and version_date start as null.
            tblVersion tblVersion = new tblVersion();
            tblVersion.id = id;
            return tblVersion;
        }

        #endregion

        #region Primitive Properties
  
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 id
        {
            get
            {
                return _id;
            }
            set
            {
                // The key setter skips equal values; non-key setters below notify on every
                // assignment.
                if (_id != value)
                {
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value, "id");
                    ReportPropertyChanged("id");
                }
            }
        }
        private global::System.Int32 _id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> no
        {
            get
            {
                return _no;
            }
            set
            {
                ReportPropertyChanging("no");
                // no is a nullable Double, so null is a valid stored value meaning no number is
                // set.
                _no = StructuralObject.SetValidValue(value, "no");
                ReportPropertyChanged("no");
            }
        }
        private Nullable<global::System.Double> _no;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> version_date
        {
            get
            {
                return _version_date;
            }
            set
            {
                ReportPropertyChanging("version_date");
                // version_date can also be null; SetValidValue returns the given value for this
                // nullable type.
                _version_date = StructuralObject.SetValidValue(value, "version_date");
                ReportPropertyChanged("version_date");
            }
        }
        private Nullable<global::System.DateTime> _version_date;

        #endregion

    }
}
