/*
 * Entity for one time record of a user at a location for a supplier, holding login date, GPS,
 * signature bytes and reader, and the matching logoff fields.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblTimes
    {
        public System.Guid time_guid { get; set; }
        public int location_id { get; set; }
        public System.Guid supplier_guid { get; set; }
        public System.Guid user_guid { get; set; }
        public Nullable<int> user_type_id { get; set; }
        public Nullable<int> visit_type_id { get; set; }
        public Nullable<int> device_id { get; set; }
        public int dow_id { get; set; }
        public System.DateTime login_date { get; set; }
        public decimal login_gps_longitude { get; set; }
        public decimal login_gps_latitude { get; set; }
        public byte[] login_signature { get; set; }
        public string login_reader { get; set; }
        /// <summary>
        /// Nullable, unlike login_date, so a record can exist without a logoff time; the logoff GPS
        /// fields stay non-nullable decimals.
        /// </summary>
        public Nullable<System.DateTime> logoff_date { get; set; }
        public decimal logoff_gps_longitude { get; set; }
        public decimal logoff_gps_latitude { get; set; }
        public byte[] logoff_signature { get; set; }
        public string logoff_reader { get; set; }
    
        public virtual tblUsers tblUser { get; set; }
    }
}
