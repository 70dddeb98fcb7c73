/*
 * Entity for a reader at a location, with a name, IP address, port, machine id, finger position, a
 * numeric password and flags for enroller, entry and exit use.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblReaders
    {
        public System.Guid id { get; set; }
        public int location_id { get; set; }
        public string name { get; set; }
        public string IPAddress { get; set; }
        public Nullable<int> MachineID { get; set; }
        public Nullable<int> Port { get; set; }
        public Nullable<int> FingerPosition { get; set; }
        public Nullable<int> Password { get; set; }
        public bool IsEnroller { get; set; }
        public bool IsEntry { get; set; }
        public bool IsExit { get; set; }
    }
}
