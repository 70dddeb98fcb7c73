/*
 * Lookup entity pairing an evacuation type id with its name.
 */
namespace BriveLio
{
    public partial class tblEvacuationTypes
    {
        public int evac_type_id { get; set; }
        public string evac_type_name { get; set; }
    }
}
