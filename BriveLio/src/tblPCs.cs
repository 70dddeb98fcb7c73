/*
 * Entity tying a device to a location, with door timings, automatic sign-out and an optional
 * sign-out time, a mandatory_csc flag, an enabled flag, net2 connection fields with the last net2
 * event id, and video and audio device names.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblPCs
    {
        public int id { get; set; }
        public int device_id { get; set; }
        public int location_id { get; set; }
        public int door_timings { get; set; }
        public bool automatic_sign_out { get; set; }
        /// <summary>
        /// A nullable TimeSpan, so automatic sign-out can be configured without a stored time.
        /// </summary>
        public Nullable<TimeSpan> sign_out_time { get; set; }
        public bool mandatory_csc { get; set; }
        public bool enabled { get; set; }
        public int last_net2_event_id { get; set; }
        public string net2_password { get; set; }
        public string net2_host { get; set; }
        public Nullable<int> net2_port { get; set; }
        public string net2_user { get; set; }
        public string video_device { get; set; }
        public string audio_device { get; set; }
    
        public virtual tblLocations tblLocations { get; set; }
        public virtual tblDevices tblDevice { get; set; }
    }
}
