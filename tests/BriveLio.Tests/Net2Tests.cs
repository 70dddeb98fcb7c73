/*
 * Runs the Net2 sync against an OemClient on localhost port 8025, which creates card holders,
 * updates them and refuses to create them, and checks door-group parsing. Net2.Net2Client and the
 * link-field name are static. Each test therefore sets the client itself, and the second test
 * restores the field in finally.
 */
using System;
using System.Linq;
using BriveLio.Utils;
using Paxton.Net2.OemClientLibrary;
using Xunit;

namespace BriveLio.Tests
{
    public class Net2Tests
    {
        public Net2Tests()
        {
            // Mono's settings provider does not read the test's config file, so the log folder
            // (whose creation can show a WPF message box) is turned off here.
            Properties.Settings.Default["LogSyncErr"] = false;
        }

        [Fact]
        public void Net2User_AddsLinkedHolder_ThenUpdatesIt()
        {
            Net2.Net2Client = new OemClient("localhost", 8025);
            tblUsers user = new tblUsers();
            user.user_guid = Guid.NewGuid();
            user.first_name = "Ann";
            user.last_name = "Lee";
            user.mobile = "07700 900123";
            user.tblSuppliers = new tblSuppliers { supplier_name = "Acme Groundworks" };
            // allow_passback false on the CSCS row is expected to come back as AntiPassbackUser
            // true, and valid_until becomes the holder's ExpiryDate.
            user.tblCSCS.Add(new tblCSCS { allow_passback = false, valid_until = new DateTime(2027, 5, 31) });

            Assert.True(Net2.Net2User(user, 1, null));
            // LastCreatedUserId gives the id of the holder just added; after an update it returns
            // -1, as checked below.
            int holderId = Net2.LastCreatedUserId();
            Assert.True(holderId > 0);

            IUserView holder = Net2.ViewUserRecords(user.user_guid).UsersList().Values.Single();
            Assert.Equal(holderId, holder.UserId);
            // The user's guid is stored in Field14_50 and the supplier name in Department.
            Assert.Equal(user.user_guid.ToString(), holder.Field14_50);
            Assert.Equal("Acme Groundworks", holder.Department);
            Assert.Equal(new DateTime(2027, 5, 31), holder.ExpiryDate);
            Assert.True(holder.AntiPassbackUser);
            Assert.Equal(1, holder.AccessLevelId);

            user.first_name = "Anne";
            // Passing the existing holder updates it in place: UserId stays the same while the
            // first name and access level take the new values.
            Assert.True(Net2.Net2User(user, 0, holder));
            Assert.Equal(-1, Net2.LastCreatedUserId());
            IUserView updated = Net2.ViewUserRecords(user.user_guid).UsersList().Values.Single();
            Assert.Equal(holderId, updated.UserId);
            Assert.Equal("Anne", updated.FirstName);
            Assert.Equal(0, updated.AccessLevelId);
        }

        [Fact]
        public void Net2User_WithoutLinkField_PostsNothing()
        {
            Net2.Net2Client = new OemClient("localhost", 8025);
            tblUsers user = new tblUsers { user_guid = Guid.NewGuid(), first_name = "Bo", last_name = "Ng" };
            user.tblSuppliers = new tblSuppliers { supplier_name = "Acme Groundworks" };
            user.tblCSCS.Add(new tblCSCS { allow_passback = true });
            string linkField = Net2.m_net2_soldarix_user_guid_field;
            // With the link-field name emptied, Net2User must throw a plain Exception. The surname
            // search afterwards shows that no holder was posted.
            Net2.m_net2_soldarix_user_guid_field = "";
            try
            {
                Assert.Throws<Exception>(() => Net2.Net2User(user, 1, null));
            }
            finally
            {
                Net2.m_net2_soldarix_user_guid_field = linkField;
            }
            Assert.Empty(Net2.Net2Client.ViewUserRecords("Surname = 'Ng'").UsersList());
        }

        [Fact]
        public void DoorGroup_IsTheTextBeforeTheFirstDash()
        {
            // For "Block A - Turnstile - In" the group is "Block A", without the space before the
            // dash. A name with no dash, or with only a space before it, gives an empty string.
            Assert.Equal("Block A", Net2.ExtractDoorGroup("Block A - Turnstile - In"));
            Assert.Equal("", Net2.ExtractDoorGroup("Turnstile"));
            Assert.Equal("", Net2.ExtractDoorGroup(" - Turnstile"));
        }
    }
}
