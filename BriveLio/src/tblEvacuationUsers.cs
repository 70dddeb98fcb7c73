/*
 * Entity linking a user to an evacuation by their guids, under a guid key of its own.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblEvacuationUsers
    {
        public System.Guid evac_user_guid { get; set; }
        public System.Guid evac_guid { get; set; }
        public System.Guid user_guid { get; set; }
    }
}
