/*
 * Entity for a location with both an int id and a guid, an optional client, decimal GPS
 * coordinates and an int perimeter, hs_text, and flags for BREEAM and signature use.
 */
namespace BriveLio
{
    using System;
    using System.Collections.Generic;
    
    public partial class tblLocations
    {
        /// <summary>
        /// Starts all five related collections empty, so each is non-null on a new location before
        /// any rows are added.
        /// </summary>
        public tblLocations()
        {
            this.tblBREEAM = new HashSet<tblBREEAMs>();
            this.tblPC = new HashSet<tblPCs>();
            this.tblUserPPE = new HashSet<tblUserPPEs>();
            this.tblLocationPPE = new HashSet<tblLocationPPEs>();
            this.tblBREEAMTemplate = new HashSet<tblBREEAMTemplates>();
        }
    
        public int location_id { get; set; }
        public System.Guid location_guid { get; set; }
        public Nullable<int> client_id { get; set; }
        public string location_name { get; set; }
        public decimal gps_latitude { get; set; }
        public decimal gps_longitude { get; set; }
        public int gps_perimeter { get; set; }
        public string hs_text { get; set; }
        public bool use_BREEAM { get; set; }
        /// <summary>
        /// Nullable, unlike use_BREEAM, so a location can leave signature use unset.
        /// </summary>
        public Nullable<bool> use_signature { get; set; }
    
        public virtual ICollection<tblBREEAMs> tblBREEAM { get; set; }
        public virtual ICollection<tblPCs> tblPC { get; set; }
        public virtual ICollection<tblUserPPEs> tblUserPPE { get; set; }
        public virtual ICollection<tblLocationPPEs> tblLocationPPE { get; set; }
        public virtual ICollection<tblBREEAMTemplates> tblBREEAMTemplate { get; set; }
    }
}
