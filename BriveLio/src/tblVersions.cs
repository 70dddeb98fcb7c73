/*
 * Entity for a versions row with an int key, an optional double and an optional version_date.
 */
namespace BriveLio
{
    using System;
    
    public partial class tblVersions
    {
        public int id { get; set; }
        public Nullable<double> no { get; set; }
        public Nullable<System.DateTime> version_date { get; set; }
    }
}
