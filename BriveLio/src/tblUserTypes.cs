/*
 * Lookup entity for user types; the constructor starts its users collection empty, so it is
 * non-null on a new type.
 */
namespace BriveLio
{
    using System.Collections.Generic;
    
    public partial class tblUserTypes
    {
        public tblUserTypes()
        {
            this.tblUsers = new HashSet<tblUsers>();
        }
    
        public int user_type_id { get; set; }
        public string user_type_name { get; set; }
    
        public virtual ICollection<tblUsers> tblUsers { get; set; }
    }
}
