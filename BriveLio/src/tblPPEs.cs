/*
 * Lookup entity for a PPE item; the constructor starts its user and location link collections
 * empty, so both are non-null on a new item.
 */
namespace BriveLio
{
    using System.Collections.Generic;
    
    public partial class tblPPEs
    {
        public tblPPEs()
        {
            this.tblUserPPE = new HashSet<tblUserPPEs>();
            this.tblLocationPPE = new HashSet<tblLocationPPEs>();
        }
    
        public int ppe_id { get; set; }
        public string ppe_item { get; set; }
    
        public virtual ICollection<tblUserPPEs> tblUserPPE { get; set; }
        public virtual ICollection<tblLocationPPEs> tblLocationPPE { get; set; }
    }
}
