/*
 * Lookup entity for CSCS card types; the constructor starts the card collection empty, so it is
 * non-null on a new instance.
 */
namespace BriveLio
{
    using System.Collections.Generic;
    
    public partial class tblCSCSCardType
    {
        public tblCSCSCardType()
        {
            this.tblCSCS = new HashSet<tblCSCS>();
        }
    
        public int id { get; set; }
        public string name { get; set; }
    
        public virtual ICollection<tblCSCS> tblCSCS { get; set; }
    }
}
