/*
 * Entity linking a user to a location, with job safety and induction flags and an access level
 * stored as a byte.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblUserLocations
    {
        public System.Guid user_location_guid { get; set; }
        public System.Guid user_guid { get; set; }
        public int location_id { get; set; }
        public bool is_jobsafety { get; set; }
        public bool is_inducted { get; set; }
        public byte access_level_id { get; set; }
    
        public virtual tblUsers tblUser { get; set; }
    }
}
