/*
 * Plain record of one evacuation, tying an evacuation type, a device and a location together by
 * integer ids.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblEvacuation
    {
        public System.Guid evac_guid { get; set; }
        public int evac_type_id { get; set; }
        public int device_id { get; set; }
        public int location_id { get; set; }
        /// <summary>
        /// Nullable, so a record may have no date.
        /// </summary>
        public Nullable<System.DateTime> evac_date { get; set; }
        public byte[] evac_signature { get; set; }
        public Nullable<System.Guid> user_guid { get; set; }
    }
}
