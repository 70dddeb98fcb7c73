/*
 * Lookup entity pairing a visit type id with its visit_name.
 */
namespace BriveLio
{
    public partial class tblVisitType
    {
        public int visit_type_id { get; set; }
        public string visit_name { get; set; }
    }
}
