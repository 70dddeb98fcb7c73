/*
 * Entity holding one fingerprint template as raw bytes for a user, with an optional finger
 * position.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblFingerPrints
    {
        public System.Guid fingerprint_guid { get; set; }
        public System.Guid user_guid { get; set; }
        public byte[] fingerprint_template { get; set; }
        public Nullable<int> finger_position { get; set; }
    
        public virtual tblUsers tblUser { get; set; }
    }
}
