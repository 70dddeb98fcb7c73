/*
 * Entity for a person belonging to a client and a supplier, with a user type, trade, names,
 * mobile, offline flag, induction id and photo. It also has collections for locations, times,
 * fingerprints, PPE, CSCS cards and BREEAM records.
 */
namespace BriveLio
{
    using System;
    using System.Collections.Generic;
    
    public partial class tblUsers
    {
        /// <summary>
        /// All seven collections start empty, so related rows can be added to a new user without
        /// null checks.
        /// </summary>
        public tblUsers()
        {
            this.tblUserLocations = new HashSet<tblUserLocations>();
            this.tblTime = new HashSet<tblTimes>();
            this.tblFingerPrints = new HashSet<tblFingerPrints>();
            this.tblUserPPE = new HashSet<tblUserPPEs>();
            this.tblCSCS = new HashSet<tblCSCS>();
            this.tblBREEAMTemplate = new HashSet<tblBREEAMTemplates>();
            this.tblBREEAMs = new HashSet<tblBREEAMs>();
        }
    
        public System.Guid user_guid { get; set; }
        public int client_id { get; set; }
        /// <summary>
        /// Non-nullable, so every user carries a supplier guid alongside the tblSuppliers
        /// navigation property.
        /// </summary>
        public System.Guid supplier_guid { get; set; }
        public int user_type_id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string mobile { get; set; }
        public bool is_offline { get; set; }
        public int trade_id { get; set; }
        public string induction_id { get; set; }
        /// <summary>
        /// Raw image bytes, stored the same way as the photo on a CSCS card.
        /// </summary>
        public byte[] photo { get; set; }
    
        public virtual tblSuppliers tblSuppliers { get; set; }
        public virtual ICollection<tblUserLocations> tblUserLocations { get; set; }
        public virtual ICollection<tblTimes> tblTime { get; set; }
        public virtual ICollection<tblFingerPrints> tblFingerPrints { get; set; }
        public virtual ICollection<tblUserPPEs> tblUserPPE { get; set; }
        public virtual ICollection<tblCSCS> tblCSCS { get; set; }
        public virtual tblUserTypes tblUserTypes { get; set; }
        public virtual ICollection<tblBREEAMTemplates> tblBREEAMTemplate { get; set; }
        public virtual ICollection<tblBREEAMs> tblBREEAMs { get; set; }
    }
}
