/*
 * Occupation row with an optional card type id and a collection of related tblCSCS items.
 */
namespace BriveLio
{
    using System;
    using System.Collections.Generic;
    
    public partial class tblOccupation
    {
        /// <summary>
        /// Starts tblCSCS as an empty set, so a new instance can take items at once.
        /// </summary>
        public tblOccupation()
        {
            this.tblCSCS = new HashSet<tblCSCS>();
        }
    
        public int id { get; set; }
        public string name { get; set; }
        public Nullable<int> cardtype_id { get; set; }
    
        public virtual ICollection<tblCSCS> tblCSCS { get; set; }
    }
}
