/*
 * Entity for a stored BREEAM journey template, keyed by a guid, with optional journey type, times,
 * fuel and mileage, an arrival flag, a postcode and the location and user it belongs to.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblBREEAMTemplates
    {
        public Guid id { get; set; }
        public int? journey_type_id { get; set; }
        public DateTime? start_time { get; set; }
        public DateTime? end_time { get; set; }
        public int? fuel_type_id { get; set; }
        public int? mileage { get; set; }
        public bool is_arrival { get; set; }
        public string postcode { get; set; }
        public int location_id { get; set; }
        public Guid user_guid { get; set; }
    
        public virtual tblLocations tblLocations { get; set; }
        public virtual tblUsers tblUsers { get; set; }
    }
}
