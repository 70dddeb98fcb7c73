/*
 * Builds the program's EF context without a database and checks its mapping three ways. Each DbSet
 * property renders SQL against a table of the same name, and navigation properties used in queries
 * turn into joins on the expected tables. The generated creation script holds exactly those tables
 * and no foreign keys. SetsOf supplies the list of sets by reflection to the first and third
 * tests.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace BriveLio.Tests
{
    /// <summary>
    /// The EF model through the program's own context and connection string. No SQL Server runs
    /// here, so queries are only turned into SQL.
    /// </summary>
    public class ModelTests
    {
        /// <summary>
        /// Returns every public property of the context whose type is DbSet&lt;T&gt;. Both count
        /// checks expect 28, so adding or removing a set means updating those numbers.
        /// </summary>
        private static PropertyInfo[] SetsOf()
        {
            return typeof(SoldarixClientDBEntities).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)).ToArray();
        }

        [Fact]
        public void EverySet_TranslatesToItsTable()
        {
            using (SoldarixClientDBEntities db = new SoldarixClientDBEntities())
            {
                PropertyInfo[] sets = SetsOf();
                Assert.Equal(28, sets.Length);
                // Calling ToString on a DbSet gives its SQL, so no connection is opened; the check
                // ties each property name to its table name.
                foreach (PropertyInfo set in sets)
                    Assert.Contains("FROM [dbo].[" + set.Name + "]", set.GetValue(db).ToString());
            }
        }

        [Fact]
        public void NavigationsTheAppWalks_Translate()
        {
            using (SoldarixClientDBEntities db = new SoldarixClientDBEntities())
            {
                // The filters and projections never run; they only make EF translate each
                // navigation into a join or subquery.
                var users = from u in db.tblUsers
                            where u.tblSuppliers.supplier_name == "Acme" && u.tblUserTypes.user_type_name != ""
                            select new
                            {
                                u.first_name,
                                Located = u.tblUserLocations.Any(l => l.location_id == 1),
                                Open = u.tblTime.Count(t => t.logoff_date == null && t.tblUser.user_guid == u.user_guid),
                                Ppe = u.tblUserPPE.Count(),
                                Card = u.tblCSCS.Select(c => c.no).FirstOrDefault(),
                                Journeys = u.tblBREEAMTemplate.Count()
                            };
                string sql = users.ToString();
                // Two navigation names differ from their tables: tblUserTypes maps to tblUserType,
                // and tblTime maps to tblTimes. The closing bracket in each pattern keeps the
                // match exact.
                foreach (string table in new[] { "tblSuppliers", "tblUserType", "tblUserLocations", "tblTimes", "tblUserPPE", "tblCSCS", "tblBREEAMTemplate" })
                    Assert.Contains("[dbo].[" + table + "]", sql);

                var pcs = from d in db.tblDevices
                          from pc in d.tblPC
                          select new { pc.tblLocations.location_name, Breeam = pc.tblLocations.tblBREEAM.Count() };
                sql = pcs.ToString();
                Assert.Contains("[dbo].[tblPC]", sql);
                Assert.Contains("[dbo].[tblBREEAM]", sql);
            }
        }

        [Fact]
        public void CreationScript_CreatesEveryTable_WithNoForeignKey()
        {
            using (SoldarixClientDBEntities db = new SoldarixClientDBEntities())
            {
                string script = ((IObjectContextAdapter)db).ObjectContext.CreateDatabaseScript();
                Assert.Equal(28, Regex.Matches(script, @"create table \[dbo\]", RegexOptions.IgnoreCase).Count);
                foreach (PropertyInfo set in SetsOf())
                    Assert.Contains("create table [dbo].[" + set.Name + "]", script);
                // Confirms that sign_out_time is created with SQL Server's time type.
                Assert.Contains("[sign_out_time] [time]", script);
                Assert.DoesNotContain("foreign key", script, System.StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
