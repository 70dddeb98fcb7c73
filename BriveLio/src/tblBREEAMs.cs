/*
 * Entity for a recorded BREEAM journey; unlike the template it has a mileage_id and an optional
 * user guid, and it reaches its location only through the navigation property.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblBREEAMs
    {
        public System.Guid id { get; set; }
        public Nullable<int> journey_type_id { get; set; }
        public Nullable<int> mileage_id { get; set; }
        public Nullable<System.DateTime> start_time { get; set; }
        public Nullable<System.DateTime> end_time { get; set; }
        public Nullable<int> fuel_type_id { get; set; }
        public Nullable<int> mileage { get; set; }
        public bool is_arrival { get; set; }
        public Nullable<System.Guid> user_guid { get; set; }
    
        public virtual tblLocations tblLocations { get; set; }
        public virtual tblUsers tblUsers { get; set; }
    }
}
