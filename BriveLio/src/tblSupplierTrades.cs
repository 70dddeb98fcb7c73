/*
 * Link entity joining one supplier to one trade; the supplier dialog creates one per selected
 * trade, each with a new guid.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblSupplierTrades
    {
        public System.Guid sup_trade_guid { get; set; }
        public System.Guid supplier_guid { get; set; }
        public int trade_id { get; set; }
    
        public virtual tblTrades tblTrades { get; set; }
        public virtual tblSuppliers tblSuppliers { get; set; }
    }
}
