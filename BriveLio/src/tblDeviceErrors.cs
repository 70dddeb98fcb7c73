/*
 * Entity for an error logged against a device, keyed by a guid, storing the exception's type,
 * messages, inner exception and stack trace as text.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblDeviceErrors
    {
        public System.Guid error_guid { get; set; }
        public int device_id { get; set; }
        public string exception_type { get; set; }
        public string error_message { get; set; }
        public string exception_message { get; set; }
        public string exception_innerexception { get; set; }
        public string exception_stacktrace { get; set; }
    }
}
