/*
 * Lookup row for a fuel type: an id, a display name and a sort position.
 */
namespace BriveLio
{
    public partial class tblFuelType
    {
        public int id { get; set; }
        public string name { get; set; }
        public int sort { get; set; }
    }
}
