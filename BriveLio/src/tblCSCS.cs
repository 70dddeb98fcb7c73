/*
 * Entity for a CSCS card held for a user, with occupation, accreditation, an optional valid_until
 * date, a passback flag, photo bytes, visit type and optional card type.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblCSCS
    {
        public System.Guid id { get; set; }
        public System.Guid user_guid { get; set; }
        public bool enabled { get; set; }
        public string no { get; set; }
        public int occupation_id { get; set; }
        public int accreditation_id { get; set; }
        public Nullable<System.DateTime> valid_until { get; set; }
        public bool allow_passback { get; set; }
        public byte[] photo { get; set; }
        public int visit_type_id { get; set; }
        public Nullable<int> cardtype_id { get; set; }
    
        /// <summary>
        /// Navigation properties to the card's user, card type and occupation.
        /// </summary>
        public virtual tblUsers tblUser { get; set; }
        public virtual tblCSCSCardType tblCSCSCardType { get; set; }
        public virtual tblOccupation tblOccupation { get; set; }
    }
}
