/*
 * Entity for a supplier belonging to a client, with its name, an optional user guid and acceptance
 * date, review flags, and collections of trade links and users.
 */
namespace BriveLio
{
    using System;
    using System.Collections.Generic;
    
    public partial class tblSuppliers
    {
        public tblSuppliers()
        {
            // Both collections start empty, so they are non-null on a supplier created in the
            // dialog before any links exist.
            this.tblSupplierTrades = new HashSet<tblSupplierTrades>();
            this.tblUser = new HashSet<tblUsers>();
        }
    
        public System.Guid supplier_guid { get; set; }
        public int client_id { get; set; }
        public string supplier_name { get; set; }
        public Nullable<System.Guid> user_guid { get; set; }
        /// <summary>
        /// The supplier dialog sets this to the current time on each save.
        /// </summary>
        public Nullable<System.DateTime> acceptance_date { get; set; }
        public bool is_method_statement { get; set; }
        public bool is_risk_assessment { get; set; }
        public bool is_manager_reviewed { get; set; }
    
        public virtual ICollection<tblSupplierTrades> tblSupplierTrades { get; set; }
        public virtual ICollection<tblUsers> tblUser { get; set; }
    }
}
