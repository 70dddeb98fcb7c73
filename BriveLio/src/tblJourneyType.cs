/*
 * Journey type lookup row with a name, a sort order and flags for passenger and fuel-type use.
 */
namespace BriveLio
{
    public partial class tblJourneyType
    {
        public int id { get; set; }
        public string name { get; set; }
        public bool passenger { get; set; }
        public int sort { get; set; }
        public bool use_fuel_type { get; set; }
    }
}
