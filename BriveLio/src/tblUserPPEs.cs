/*
 * Entity recording that a user has a PPE item at a given location, with navigation properties to
 * the location, the user and the item.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblUserPPEs
    {
        public System.Guid user_ppe_guid { get; set; }
        public System.Guid user_guid { get; set; }
        public int location_id { get; set; }
        public int ppe_id { get; set; }
    
        public virtual tblLocations tblLocations { get; set; }
        public virtual tblUsers tblUser { get; set; }
        public virtual tblPPEs tblPPE { get; set; }
    }
}
