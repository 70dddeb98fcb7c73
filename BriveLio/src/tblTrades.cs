/*
 * Entity for a trade owned by a client; the supplier dialog lists trades by trade_name and stores
 * trade_id in link rows.
 */
namespace BriveLio
{
    using System.Collections.Generic;
    
    public partial class tblTrades
    {
        public tblTrades()
        {
            this.tblSupplierTrades = new HashSet<tblSupplierTrades>();
        }
    
        public int trade_id { get; set; }
        public int client_id { get; set; }
        public string trade_name { get; set; }
    
        public virtual ICollection<tblSupplierTrades> tblSupplierTrades { get; set; }
    }
}
