/*
 * Entity linking a location to a PPE item; it stores both the location's int id and its guid.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblLocationPPEs
    {
        public int location_ppe_id { get; set; }
        public int location_id { get; set; }
        public System.Guid location_guid { get; set; }
        public int ppe_id { get; set; }
    
        public virtual tblLocations tblLocations { get; set; }
        public virtual tblPPEs tblPPE { get; set; }
    }
}
