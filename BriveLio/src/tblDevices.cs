/*
 * Entity for a device, holding its name, client, network and model ids, sync frequency, phone and
 * SIM details, time zone, software update state and last sync time.
 */
namespace BriveLio
{
    using System;
    using System.Collections.Generic;
    
    public partial class tblDevices
    {
        public tblDevices()
        {
            // Starts the linked PC collection empty, so it is non-null on a new device.
            this.tblPC = new HashSet<tblPCs>();
        }
    
        public int device_id { get; set; }
        public string device_name { get; set; }
        /// <summary>
        /// The supplier dialog copies this value from the first device row into each supplier it
        /// saves.
        /// </summary>
        public int client_id { get; set; }
        public int network_id { get; set; }
        public int device_model_id { get; set; }
        public int sync_freq { get; set; }
        public string db_password { get; set; }
        public string innovatrics_key { get; set; }
        public string mobile_number { get; set; }
        public string pin { get; set; }
        public string imei { get; set; }
        public string imsi { get; set; }
        public string sim { get; set; }
        public string os { get; set; }
        public string deviceuniqueid { get; set; }
        public int tz_offset { get; set; }
        public string tz_name { get; set; }
        public string software_version { get; set; }
        public string software_version_url { get; set; }
        /// <summary>
        /// Both dates are nullable, so a device can have no software check or install recorded.
        /// </summary>
        public Nullable<System.DateTime> software_check_date { get; set; }
        public Nullable<System.DateTime> software_installed_date { get; set; }
        public bool is_forced_install { get; set; }
        public bool is_showexit_btn { get; set; }
        public bool is_update_available { get; set; }
        /// <summary>
        /// Nullable, so a device that has never synced can carry no date.
        /// </summary>
        public Nullable<System.DateTime> lastsync_date { get; set; }
    
        public virtual ICollection<tblPCs> tblPC { get; set; }
    }
}
