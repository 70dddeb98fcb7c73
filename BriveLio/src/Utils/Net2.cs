/*
 * Links a local timesheet database with a Paxton Net2 access-control server through one OemClient
 * held in a static property. ConnectToNet2 reads the stored connection details from the first PC
 * row, creates the client and logs in an operator. The isConnectedToNet2 flag it sets gates
 * GetTimes and RemoveUserAccessLevel, and the disconnect handler clears it. GetTimes reads Net2
 * events newer than the last stored event id and maps each card holder to a local user. A holder
 * with no local user is imported first. Door events then become login and logoff rows. Net2User,
 * the card methods and the access-level removal send changes back to Net2, using the custom-field
 * slot named by the configured guid field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using System.Data;
using System.Data.SqlClient;
using Paxton.Net2.OemClientLibrary;
using System.Windows;
using System.Globalization;

namespace BriveLio.Utils
{
    static class Net2
    {
        /// <summary>
        /// The backing store for Net2Client. All Net2 calls in this class go through this one
        /// instance.
        /// </summary>
        static private OemClient _net2Client = null;
        /// <summary>
        /// Assigning a new client first disposes the old one and clears the connected flag, so a
        /// replaced or nulled client is not left open. Assigning null is how the client is shut
        /// down. CreateClient only builds a client when this is null.
        /// </summary>
        public static OemClient Net2Client { get { return _net2Client; } set { if (_net2Client != null) { _net2Client.Dispose(); isConnectedToNet2 = false; } ; _net2Client = value; } }
        /// <summary>
        /// Guards GetTimes against running again while an earlier call is still in progress. The
        /// finally block in GetTimes resets it.
        /// </summary>
        private static bool isRunningGetTimes = false;
        /// <summary>
        /// Set after the first successful re-import, so a configured re-import date triggers the
        /// full re-read only once per process run.
        /// </summary>
        private static bool hasReimportedNet2Events = false;
        /// <summary>
        /// The Net2 user property that stores the local user guid. The code uses it as a property
        /// name for reflection in GetNet2FieldValue, as column text in Net2 filter clauses, and as
        /// the source of the custom-field index.
        /// </summary>
        public static string m_net2_soldarix_user_guid_field;
        /// <summary>
        /// Held in lower case. ProcessTimesheetAsNormal lowercases each device name and checks
        /// whether it contains this text.
        /// </summary>
        public static string m_net2_out_str;
        public static bool isConnectedToNet2;
        /// <summary>
        /// Holds the id from the last AddNewUser call. Net2User resets it to -1 after an update, so
        /// -1 means the last call did not create a holder.
        /// </summary>
        public static int lastCreatedNet2UserId = -1;

        /// <summary>
        /// Custom-field arrays are sized one larger than this count so that slots 1 to 14 match the
        /// 1-based Field numbers. Slot 0 is left unused.
        /// </summary>
        private const int CUSTOM_FIELD_COUNT = 14;

        /// <summary>
        /// Reads the settings once, when the type is first used. Later changes to these settings
        /// are not seen until the process restarts.
        /// </summary>
        static Net2()
        {
            m_net2_soldarix_user_guid_field = Properties.Settings.Default.Net2_Field_User_Guid;
            // A blank setting falls back to the default string, as Admin shows it.
            m_net2_out_str = (string.IsNullOrWhiteSpace(Properties.Settings.Default.Net2_Out_String) ?
                Properties.Settings.Default.Net2_Out_String_Default : Properties.Settings.Default.Net2_Out_String).ToLower();
            isConnectedToNet2 = false;
            // On process exit the client is set to null, which disposes it through the property
            // setter.
            AppDomain.CurrentDomain.ProcessExit += StaticClass_Dtor;
        }

        /// <summary>
        /// Called from the ProcessExit event. It only releases the client.
        /// </summary>
        private static void StaticClass_Dtor(object sender, EventArgs e)
        {
            Net2.Net2Client = null; 
        }

        /// <summary>
        /// Disposes the current client through the setter and clears the connected flag. A later
        /// ConnectToNet2 then builds a new client.
        /// </summary>
        public static void DisposeOfNet2()
        {
            Net2.Net2Client = null;
        }

        public static bool ConnectToNet2()
        {
            isConnectedToNet2 = false;
            try
            {
                SoldarixClientDBEntities se = new SoldarixClientDBEntities();
                tblPCs pc = se.tblPC.First();
                if (pc.net2_host != null)
                {
                    if (pc.net2_port != null && pc.net2_user != null && pc.net2_password != null)
                    {
                        // The stored password is decrypted with the same passphrase that
                        // SaveNet2User uses to encrypt it, so the two calls must keep matching
                        // keys.
                        string net2_pwd = Crypto.DecryptStringAES(pc.net2_password,"<net2-password-passphrase>");
                        isConnectedToNet2 = AuthenticateNet2User(pc.net2_host, (int)pc.net2_port, pc.net2_user, net2_pwd);
                        if (isConnectedToNet2)
                        {
                            // Handlers are attached only after a successful login. A later
                            // reconnect that calls this method again on the same client first
                            // detaches them, so each stays attached once.
                            Net2.Net2Client.Net2ServerReconnected -= ClientNet2ServerReconnected;
                            Net2.Net2Client.Net2ServerDisconnected -= ClientNet2ServerDisconnected;
                            Net2.Net2Client.Net2ServerReconnected += ClientNet2ServerReconnected;
                            Net2.Net2Client.Net2ServerDisconnected += ClientNet2ServerDisconnected;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Sync.ErrCount++;
                new SoldarixException("ConnectToNet2:Exception - " + ex.Message, ex, false);
            }
            return isConnectedToNet2;
        }

        /// <summary>
        /// Passes straight through to the client. Like the other pass-through methods, it needs a
        /// client to exist, which ConnectToNet2 or CreateClient provides.
        /// </summary>
        public static IDoors ViewDoors()
        {
            return Net2Client.ViewDoors();
        }

        public static bool OpenDoor(string doorName)
        {
            return Net2Client.OpenDoor(doorName);
        }

        /// <summary>
        /// Doors are addressed by their Address value, not their name. OpenDoor, by contrast, uses
        /// the door name.
        /// </summary>
        public static bool HoldDoorOpen(IDoorView door)
        {
            return Net2.Net2Client.HoldDoorOpen(door.Address);
        }

        public static bool CloseDoor(IDoorView door)
        {
            return Net2.Net2Client.CloseDoor(door.Address);
        }

        public static IAccessLevels ViewAccessLevels()
        {
            return Net2Client.ViewAccessLevels();
        }

        /// <summary>
        /// Builds a filter of the form Field = 'guid' from the configured link field. If no link
        /// field is configured, it returns null and does not query Net2.
        /// </summary>
        public static IUsers ViewUserRecords(Guid user_guid)
        {
            if (!string.IsNullOrWhiteSpace(Net2.m_net2_soldarix_user_guid_field))
                return ViewUserRecords(Net2.m_net2_soldarix_user_guid_field + " = '" + user_guid.ToString() + "'");

            return null;
        }

        public static IUsers ViewUserRecords(string sqlWhereClause)
        {
            return Net2Client.ViewUserRecords(sqlWhereClause);
        }

        public static int LastCreatedUserId()
        {
            return lastCreatedNet2UserId;
        }

        /// <summary>
        /// Forwards every argument unchanged. Callers must pass the holder's full record, because
        /// the whole set of values is sent in one call.
        /// </summary>
        public static bool UpdateUserRecord(int UserId, int AccessLevelId, int DepartmentId, bool AntiPassbackUser, bool AlarmUser, string FirstName, string MiddleName, string Surname, string Telephone, string Extension, string PIN, string Picture, DateTime ActivationDate, bool Active, string Fax, DateTime ExpiryDate, string[] customFields)
        {
           return  Net2Client.UpdateUserRecord(UserId, AccessLevelId, DepartmentId, AntiPassbackUser, AlarmUser, FirstName, MiddleName, Surname, Telephone, Extension, PIN, Picture, ActivationDate, Active, Fax, ExpiryDate, customFields);
        }

        public static string LastErrorMessage()
        {
            return Net2Client.LastErrorMessage;
        }

        /// <summary>
        /// Finds the operator whose name equals userName exactly, with case counting, then
        /// authenticates that operator's number. A null session token means failure. If no name
        /// matches, the flag keeps its previous value; ConnectToNet2 sets it to false before
        /// calling this.
        /// </summary>
        public static bool AuthenticateNet2User(string remoteHost, int remotePort, string userName, string password)
        {
            if (CreateClient(remoteHost, remotePort))
            {
                IOperators objNet2Operators = Net2Client.GetListOfOperators();
                Dictionary<int, string> dictUsers = objNet2Operators.UsersDictionary();
                Dictionary<string, int> sessionToken;
                foreach (int userNum in dictUsers.Keys)
                {
                    if (dictUsers[userNum] == userName)
                    {
                        sessionToken = Net2Client.AuthenticateUser(userNum, password);
                        isConnectedToNet2 = (sessionToken != null);
                        break;
                    }
                }
            }
            else
            {
                isConnectedToNet2 = false;
            }
            return isConnectedToNet2;
        }

        /// <summary>
        /// Reuses an existing client, so a reconnect does not create a second one. A new client
        /// that reports a LastErrorMessage right after it is built is reported and dropped, and the
        /// method returns false.
        /// </summary>
        private static bool CreateClient(string remoteHost, int remote_port)
        {
            if (Net2Client == null)
            {
                Net2Client = new OemClient(remoteHost, remote_port);
                if (Net2Client.LastErrorMessage != null)
                {
                    new SoldarixException("CreateClient: Net2 Error - " + Net2Client.LastErrorMessage, true);
                    Net2Client = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only logs the drop and clears the flag. While the flag is false, GetTimes and the access
        /// removal are skipped.
        /// </summary>
        private static void ClientNet2ServerDisconnected(object sender, Net2OemDisconnectedEventArgs e)
        {
            MiscFunctions.UpdateLogFile("Net2 Server Disconnected");
            isConnectedToNet2 = false;   
        }

        /// <summary>
        /// When the server asks for authentication again, the full ConnectToNet2 runs. CreateClient
        /// keeps the current client, and the handlers are detached and attached again, so they are
        /// not doubled.
        /// </summary>
        private static void ClientNet2ServerReconnected(object sender, Net2OemReconnectedEventArgs e)
        {
            MiscFunctions.UpdateLogFile("Net2 Server Reconnected");
            if (e.ReAuthenticationRequired)
                ConnectToNet2();
        }

        /// <summary>
        /// Overwrites the connection details on the first PC row, storing the password encrypted.
        /// The values take effect the next time ConnectToNet2 runs. Any failure is shown in a
        /// message box and gives false.
        /// </summary>
        public static bool SaveNet2User(string remoteHost, int remote_port, string userName, string password)
        {
            try
            {
                SoldarixClientDBEntities se = new SoldarixClientDBEntities();
                se.Database.CommandTimeout = 180;
                string ciphertext = Crypto.EncryptStringAES(password, "<net2-password-passphrase>");
                tblPCs pc = se.tblPC.Select(d => d).First();
                pc.net2_password = ciphertext;
                pc.net2_host = remoteHost;
                pc.net2_port = remote_port;
                pc.net2_user = userName;
                se.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("SaveNet2User Exception: Unable to save Net2 login details - " + e.Message);
                return false;
            }
        }

        public static void ResetUserAccess(Paxton.Net2.OemClientLibrary.OemClient net2Client, IUserView net2_user)
        {
            return;
        }

        /// <summary>
        /// Takes the client id from the first device row, the location from the first PC row, and
        /// the BREEAM flag from that location. It then delegates to the full overload. A missing
        /// row raises an exception, which is shown in a message box and gives null.
        /// </summary>
        public static tblUsers ImportNet2User(SoldarixClientDBEntities se, IUserView net2_user)
        {
            try
            {
                int client_id = se.tblDevices.First().client_id;
                int location_id = se.tblPC.First().location_id; ;
                bool use_BREEAM = se.tblLocations.Where(l => l.location_id == location_id).First().use_BREEAM;
                return ImportNet2User(se, client_id, location_id, use_BREEAM, net2_user);
            }
            catch (Exception e)
            {
                MessageBox.Show("ImportNet2User: Exception - " + e.Message + " --- " + e.InnerException);
            }
            return null; 
        }

        /// <summary>
        /// Builds a local user from a Net2 holder. The location link, the qualification and the
        /// optional BREEAM template each sit in their own try block, so a failure in one is shown
        /// and skipped while the user is still saved. The method returns the new user, or null if
        /// the user row itself failed or the guid could not be written back to Net2.
        /// </summary>
        public static tblUsers ImportNet2User(SoldarixClientDBEntities se, int client_id, int location_id, bool use_breeam, IUserView net2_user)
        {

            MiscFunctions.UpdateLogFile(String.Format("ImportNet2User: Importing Net2 user {0} {1} - Net2 id {2} DS id {3}", net2_user.FirstName, net2_user.Surname, net2_user.UserId, net2_user.Field14_50));

            tblUsers suser = new tblUsers();
            try
            {
                suser.user_guid = Guid.NewGuid();
                suser.user_type_id = Properties.Settings.Default.Net2_User_Type_Id;
                suser.client_id = client_id;
                // Looks up the supplier by the holder's department name in a separate context. If
                // no supplier matches, a new one is created and saved at once, before this user is
                // saved.
                suser.supplier_guid = LookupSoldarixSupplierByName(client_id, net2_user.Department);
                suser.last_name = MiscFunctions.Truncate(net2_user.Surname, 80);
                suser.first_name = MiscFunctions.Truncate(net2_user.FirstName, 80);
                suser.mobile = MiscFunctions.Truncate(net2_user.Telephone, 50);
                // An inactive Net2 holder is imported as an offline user.
                suser.is_offline = !net2_user.Active;
                suser.trade_id = 0;
                se.tblUsers.Add(suser);
            }
            catch (Exception ex)
            {
                MessageBox.Show("ImportNet2User Exception tblUser - " + ex.Message + " --- " + ex.InnerException);
                return null;
            }

            MiscFunctions.UpdateLogFile(String.Format("ImportNet2User: Added with user guid {0} ", suser.user_guid));

            try
            {
                tblUserLocations sloc = new tblUserLocations();
                sloc.user_location_guid = Guid.NewGuid();
                sloc.location_id = location_id;
                sloc.is_inducted = false;
                sloc.is_jobsafety = false;
                suser.tblUserLocations.Add(sloc);
            }
            catch (Exception ex)
            {
                MessageBox.Show("ImportNet2User Exception tblLocation - " + ex.Message + " --- " + ex.InnerException);
            }

            try
            {
                tblCSCS qual = new tblCSCS();
                qual.id = Guid.NewGuid();
                // The card number comes from whichever Net2 property the settings name and is cut
                // to 10 characters. If the setting is blank or the property is not a string, this
                // gives an empty or null value.
                qual.no = MiscFunctions.Truncate(GetNet2FieldValue(Properties.Settings.Default.Net2_Field_CSCS_No, net2_user), 10);
                qual.visit_type_id = Properties.Settings.Default.Net2_Visit_Type_Id;
                // The special setting value "ExpiryDate" takes the holder's own expiry. Any other
                // value names a text field that is parsed as a date. Text that does not parse
                // leaves valid_until unset.
                if (Properties.Settings.Default.Net2_Field_CSCS_Expiry == "ExpiryDate")
                {
                    qual.valid_until = net2_user.ExpiryDate;
                }
                else
                {
                    DateTime cscs_expiry;
                    if (DateTime.TryParse(GetNet2FieldValue(Properties.Settings.Default.Net2_Field_CSCS_Expiry, net2_user), out cscs_expiry))
                    {
                        qual.valid_until = cscs_expiry;
                    }
                }

                qual.enabled = net2_user.Active;
                // Stored inverted: a holder flagged for anti-passback gets allow_passback false.
                // Net2User inverts it again when it writes back.
                qual.allow_passback = !net2_user.AntiPassbackUser;
                suser.tblCSCS.Add(qual);
            }
            catch (Exception ex)
            {
                MessageBox.Show("ImportNet2User Exception tblCSCS - " + ex.Message + " --- " + ex.InnerException);
            }

            try
            {
                // A journey template is made only when the location uses BREEAM and the configured
                // postcode field is not blank after being cut to 10 characters.
                if (use_breeam)
                {
                    string postcode = MiscFunctions.Truncate(GetNet2FieldValue(Properties.Settings.Default.Net2_Field_Postcode, net2_user), 10);
                    if (!string.IsNullOrWhiteSpace(postcode))
                    {
                        tblBREEAMTemplates breeam_journey = new tblBREEAMTemplates();
                        breeam_journey.id = Guid.NewGuid();
                        breeam_journey.journey_type_id = Properties.Settings.Default.Net2_Journey_Type_Id;
                        breeam_journey.fuel_type_id = Properties.Settings.Default.Net_Fuel_Type_Id;
                        breeam_journey.location_id = location_id;
                        breeam_journey.is_arrival = true;
                        breeam_journey.postcode = postcode;
                        suser.tblBREEAMTemplate.Add(breeam_journey);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ImportNet2User Exception tblBREEAMTemplate - " + ex.Message + " --- " + ex.InnerException);
            }
            // Saved before the guid is written back, so the local user exists before the holder
            // record points at it. If the write-back fails, the local rows are removed again and
            // null is returned, so the holder's next event imports it afresh.
            se.SaveChanges();

            try
            {
                if (!string.IsNullOrWhiteSpace(Net2.m_net2_soldarix_user_guid_field))
                {
                    // The custom-field slot is taken from the configured field name by
                    // ExtractRightNum, starting at the first underscore. Only that slot is filled,
                    // and the other slots stay null in the array sent to Net2.
                    int id_field_offset = Utils.MiscFunctions.ExtractRightNum(Net2.m_net2_soldarix_user_guid_field, Net2.m_net2_soldarix_user_guid_field.IndexOf('_'));
                    string[] customFields = new string[(CUSTOM_FIELD_COUNT + 1)];
                    customFields[id_field_offset] = suser.user_guid.ToString();
                    if (!Net2.UpdateUserRecord(net2_user.UserId, net2_user.AccessLevelId, net2_user.DepartmentId, net2_user.AntiPassbackUser, net2_user.AlarmUser, net2_user.FirstName, net2_user.MiddleName, net2_user.Surname, net2_user.Telephone, net2_user.Extension, net2_user.PIN, net2_user.Picture, net2_user.ActivationDate, net2_user.Active, net2_user.Fax, net2_user.ExpiryDate, customFields))
                    {
                        new SoldarixException("Unable to link user " + suser.first_name + " " + suser.last_name + "(" + suser.user_guid + ") Net2 field " + Net2.m_net2_soldarix_user_guid_field + " error - " + Net2.LastErrorMessage(), true);
                        RemoveUnlinkedUser(se, suser);
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ImportNet2User Exception Update Net2 - " + ex.Message + " --- " + ex.InnerException);
                RemoveUnlinkedUser(se, suser);
                return null;
            }

            return suser;
        }

        /// <summary>
        /// Deletes a just imported user, with its rows, whose Net2 holder could not be linked to it.
        /// </summary>
        private static void RemoveUnlinkedUser(SoldarixClientDBEntities se, tblUsers suser)
        {
            // Removes the child rows before the user row itself. This one SaveChanges deletes
            // everything the import added except the supplier, which was saved separately.
            se.tblCSCS.RemoveRange(suser.tblCSCS.ToList());
            se.tblUserLocations.RemoveRange(suser.tblUserLocations.ToList());
            se.tblBREEAMTemplate.RemoveRange(suser.tblBREEAMTemplate.ToList());
            se.tblUsers.Remove(suser);
            se.SaveChanges();
        }

        /// <summary>
        /// Matches supplier names without regard to case and within the given client only. A blank
        /// department maps to a fixed placeholder name, so all blank departments share one
        /// supplier. A failed insert is shown, the context is disposed, and the exception is
        /// rethrown.
        /// </summary>
        public static Guid LookupSoldarixSupplierByName(int client_id, string department_name)
        {
            SoldarixClientDBEntities se = new SoldarixClientDBEntities();
            se.Database.CommandTimeout = 180;
            if (string.IsNullOrWhiteSpace(department_name))
            {
                department_name = "Unknown supplier/contractor";
            }
            tblSuppliers sup = se.tblSuppliers.Where(r => r.client_id == client_id && r.supplier_name.ToUpper() == department_name.ToUpper()).FirstOrDefault();
            if (sup == null)
            {
                sup = new tblSuppliers();
                try
                {
                    sup.supplier_guid = Guid.NewGuid();
                    sup.client_id = client_id;
                    sup.supplier_name = department_name;
                    sup.is_method_statement = false;
                    sup.is_risk_assessment = false;
                    sup.is_manager_reviewed = false;
                    se.tblSuppliers.Add(sup);
                    se.SaveChanges();
                }
                catch (Exception ex)
                {
                    // If the insert fails, the error goes on to the caller, as no row was saved.
                    MessageBox.Show("LookupSoldarixSupplierByName: Department :" + department_name + ", exception - " + ex.InnerException);
                    se.Dispose();
                    throw;
                }
            }
            se.Dispose();
            return sup.supplier_guid;
        }

        /// <summary>
        /// Used by Net2User when departments stand for suppliers. It may create a department in
        /// Net2 as a side effect.
        /// </summary>
        public static int GetNet2DepartmentId(string dept_name)
        {
            IDepartments objNet2Departments = Net2Client.ViewDepartments();
            // Name match ignores case. A missing department is added and looked up once more; if
            // the add does not make the name visible, 0 (no department) is given.
            DepartmentsSet.DepartmentRow department = objNet2Departments.DepartmentsDataSource.Department.FirstOrDefault(x => x.Name.ToUpper() == dept_name.ToUpper());
            if (department == null)
            {
                Net2Client.AddDepartment(dept_name);
                department = Net2Client.ViewDepartments().DepartmentsDataSource.Department.FirstOrDefault(x => x.Name.ToUpper() == dept_name.ToUpper());
            }
            return department == null ? 0 : department.DepartmentID;
        }

        /// <summary>
        /// Reads a holder property by its name through reflection. A blank name gives "". A name
        /// with no matching property makes GetProperty return null, and the call on that null
        /// throws; the catch then gives "". A property that exists but is not a string gives null
        /// through the as cast.
        /// </summary>
        public static string GetNet2FieldValue(string field_name, IUserView net2_user)
        {
            if (string.IsNullOrWhiteSpace(field_name))
            {
                return "";
            }
            else
            {
                try
                {
                    return net2_user.GetType().GetProperty(field_name).GetValue(net2_user, null) as string;
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// The holder's link field must hold the guid text of a local user. A blank field gives
        /// null, so GetTimes imports the holder. A malformed guid lands in the catch, is reported,
        /// and also gives null.
        /// </summary>
        public static tblUsers LookupSoldarixUser(SoldarixClientDBEntities se, IUserView net2_user)
        {
            string user_guid = GetNet2FieldValue(Net2.m_net2_soldarix_user_guid_field, net2_user);
            if (string.IsNullOrWhiteSpace(user_guid))
                return null;
            try
            {
                return se.tblUsers.Where(u => u.user_guid.Equals(new Guid(user_guid))).FirstOrDefault();
            }
            catch (Exception ex)
            {
                new SoldarixException("LookupSoldarixUser guid: " + user_guid + " - Exception - " + ex.Message + " --- " + ex.InnerException, false);
                return null;
            }
        }

        /// <summary>
        /// Use this overload to add a new Net2 holder. The result is dropped, but
        /// lastCreatedNet2UserId still records the new id.
        /// </summary>
        public static void Net2User(tblUsers user, int access_level)
        {
            Net2User(user, access_level, null);
        }

        /// <summary>
        /// Writes a local user to Net2: it updates the given holder, or adds a new one when
        /// net2_user is null. It throws if no link field is configured, because the holder would
        /// then have no way back to the local user. On failure the client's last error is reported,
        /// and the method returns false.
        /// </summary>
        public static bool Net2User(tblUsers user, int access_level, IUserView net2_user)
        {
            bool result = false;
            // When departments are not used as suppliers, 0 is sent, meaning no department.
            int departmentid = Properties.Settings.Default.Net2_UseDeptAsSupplier ? Net2.GetNet2DepartmentId(user.tblSuppliers.supplier_name) : 0;
            bool AntiPassbackUser = true;
            DateTime ExpiryDate = DateTime.Now;
            try
            {
                // Reads the first qualification. If the user has none, First throws, the catch
                // reports it, and the defaults stay in force: anti-passback on and expiry set to
                // now. A qualification with no valid_until gets a fixed far-future expiry instead.
                AntiPassbackUser = !user.tblCSCS.First().allow_passback;
                ExpiryDate = user.tblCSCS.First().valid_until.HasValue ? user.tblCSCS.First().valid_until.Value : new DateTime(2099, 1, 1);
            }
            catch (Exception ex)
            {
                new SoldarixException("[Net2.cs][Net2User] Possible date conversion failed ", ex, true);
            }
            bool AlarmUser = false;
            bool Active = true;
            string FirstName = user.first_name, MiddleName = null, Surname = user.last_name, Telephone = user.mobile, Extension = null;
            string PIN = null, Picture = null, Fax = null;
            DateTime activationdate = DateTime.Now;
            if (net2_user != null)
            {
                // An update keeps the holder's current activation date. A new holder is activated
                // at the current time, as the AddNewUser call uses DateTime.Now.
                activationdate = net2_user.ActivationDate;
            }
            int DaysEnabled = 0, ScheduleModifier = 0;

            if (string.IsNullOrWhiteSpace(Net2.m_net2_soldarix_user_guid_field))
            {
                throw new Exception("Net2User: Net2 to Soldarix guid link field not specified...aborting Net2 posting");
            }
            int id_field_offset = Utils.MiscFunctions.ExtractRightNum(Net2.m_net2_soldarix_user_guid_field, Net2.m_net2_soldarix_user_guid_field.IndexOf('_'));
            string[] customFields = new string[(CUSTOM_FIELD_COUNT + 1)];
            // Only the link slot is filled, so the local guid is written to the same field that
            // LookupSoldarixUser reads.
            customFields[id_field_offset] = user.user_guid.ToString();

            if (net2_user != null)
            {
                result = Net2Client.UpdateUserRecord(net2_user.UserId, access_level, departmentid, AntiPassbackUser, AlarmUser,
                    FirstName, MiddleName, Surname, Telephone, Extension, PIN, Picture, activationdate, Active, Fax, ExpiryDate, customFields);
                Net2.lastCreatedNet2UserId = -1;
                if (Properties.Settings.Default.LogDebugMessages)
                    MiscFunctions.UpdateLogFile("Net2 user updated, Net2UserId: " + net2_user.UserId);
            }
            else
            {
                Net2.lastCreatedNet2UserId = Net2Client.AddNewUser(access_level, departmentid, AntiPassbackUser, AlarmUser,
                    FirstName, MiddleName, Surname, Telephone, Extension, PIN, Picture, DateTime.Now, DaysEnabled,
                    ScheduleModifier, Active, Fax, ExpiryDate, customFields);
                // Any id above zero counts as a successful add.
                result = (Net2.lastCreatedNet2UserId > 0 ? true : false);
                if (Properties.Settings.Default.LogDebugMessages)
                    MiscFunctions.UpdateLogFile("Net2 user added, lastCreatedNet2UserId: " + Net2.lastCreatedNet2UserId);
            }
            if (!result)
            {
                new SoldarixException(Net2Client.LastErrorMessage, true);
            }
            return result;
        }

        /// <summary>
        /// The token number is the TelbenorUserID setting plus the Net2 user id. For example, a
        /// setting of 100000 and user 42 give token 100042. RemoveCard works out the same number,
        /// so the setting must not change between adding and removing a card.
        /// </summary>
        public static bool AddCard(int userId)
        {
            int tokenNo = Properties.Settings.Default.TelbenorUserID + userId; // guarantees unique card no 
            bool result = Net2.Net2Client.AddCard(tokenNo, Properties.Settings.Default.Net2_Token_Type_Id, userId);
            if (result)
            {
                MiscFunctions.UpdateLogFile("AddCard: Token " + tokenNo + " added to Net2 for UserId " + userId);
            }
            else
            {
                new SoldarixException("AddCard: Token " + tokenNo + " already exists in Net2 for UserId " + userId, new Exception("[Net2.AddCard] - " + Net2.Net2Client.LastErrorMessage), false);
                MessageBox.Show("[Net2.AddCard] - " + Net2.Net2Client.LastErrorMessage);
            }
            return result;
        }

        /// <summary>
        /// A failure is only logged; unlike AddCard, it shows no message box.
        /// </summary>
        public static bool RemoveCard(int userId)
        {
            int tokenNo = Properties.Settings.Default.TelbenorUserID + userId; // guarantees unique card no 
            bool result = Net2.Net2Client.DeleteCard(tokenNo);
            if (result)
            {
                MiscFunctions.UpdateLogFile("RemoveCard: Token " + tokenNo + " removed from Net2 for UserId " + userId);
            }
            else
            {
                MiscFunctions.UpdateLogFile("RemoveCard: Token " + tokenNo + " removal failed in Net2 for UserId " + userId);
            }

            return result;
        }
        

        /// <summary>
        /// Returns at once if a run is already in progress or the server is not connected. A run
        /// reads up to 100000 events in date order, turns the qualifying user events into timesheet
        /// rows, and saves its progress as the highest event id it has seen. It then closes expired
        /// logins and applies the daily access-level removal.
        /// </summary>
        public static void GetTimes()
        {
            if (isRunningGetTimes)
                return;
            if (!isConnectedToNet2)
                return;

            try
            {
                isRunningGetTimes = true;

                int processingMode = Properties.Settings.Default.Timesheet_Processing_Mode;
                bool useDoorGroups = Properties.Settings.Default.Net2_UseDoorGroups;
                // A list of zones, each followed by a semicolon. An event is kept only if "zone;"
                // appears in this text, ignoring case.
                string doorZonesToInclude = Properties.Settings.Default.Net2_Door_Zones_To_Include;
                string doorZone = "";

                Paxton.Net2.OemClientLibrary.IEvents objNet2Events;
                SoldarixClientDBEntities se = new SoldarixClientDBEntities();
                se.Database.CommandTimeout = 180;
                tblPCs pc = se.tblPC.Select(d => d).First();
                int last_event_id = pc.last_net2_event_id;
                string re_import = Properties.Settings.Default.ReimportNet2FromDate;
                // A re-import happens on the first run after start when a start date is configured,
                // or when no event has ever been stored (id 0). Later runs go on from the stored id.
                bool bImportingOldEvents = ((!string.IsNullOrEmpty(re_import) && !hasReimportedNet2Events) || last_event_id == 0);
                if (bImportingOldEvents)
                {
                    // With no configured date, a fixed default start date is used. The date filter
                    // is written in invariant culture, so the text Net2 receives does not depend
                    // on the machine's culture.
                    if (string.IsNullOrEmpty(re_import))
                        re_import = "2014-01-01";
                    MessageBox.Show(string.Format("About to import Net2 Events from {0}", DateTime.Parse(re_import)));
                    last_event_id = 0;
                    string reimport_date_string = (DateTime.Parse(re_import)).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                    objNet2Events = Net2Client.ViewEvents(100000, string.Format("EventDateTime >= '{0}'", reimport_date_string), "EventDateTime");
                }
                else
                {
                    // Normal runs ask only for ids above the stored one, so events already handled
                    // are not read again.
                    objNet2Events = Net2Client.ViewEvents(100000, string.Format("EventId > {0}", last_event_id), "EventDateTime");
                }


                if (objNet2Events != null)
                {
                    using (var EventRows = objNet2Events.EventsDataSource.Event)
                    {

                        if (bImportingOldEvents && EventRows.Rows.Count > 0)
                        {
                            var firstEvent = (Paxton.Net2.OemClientLibrary.EventsSet.EventRow)EventRows.Rows[0];
                            var lastEvent = (Paxton.Net2.OemClientLibrary.EventsSet.EventRow)EventRows.Rows[EventRows.Rows.Count - 1];
                            MessageBox.Show(string.Format("Number of Net2 events to process: {0}, First event: {1} and Last event: {2}", EventRows.Rows.Count, firstEvent.EventDateTime, lastEvent.EventDateTime));
                        }
                        for (int count = 0; count < EventRows.Rows.Count; count++)
                        {
                            if (bImportingOldEvents)
                            {
                                if (count != 0 && count % 1000 == 0)
                                    MiscFunctions.UpdateLogFile("Timesheet re-import progress :" + count + "/" + EventRows.Rows.Count);  // update log every 1000
                            }
                            var dr = (Paxton.Net2.OemClientLibrary.EventsSet.EventRow)EventRows.Rows[count];
                            // Rows are sorted by date, not id, so the highest id is tracked
                            // explicitly rather than taken from the last row.
                            if (last_event_id < dr.EventID)
                            {
                                last_event_id = dr.EventID;
                            }
                            // Events with no user, user 0 or user -2 are skipped, so only events
                            // tied to a card holder go on.
                            if (!dr.IsUserIDNull() && dr.UserID != 0 && dr.UserID != -2)
                            {
                                if (dr.EventType == 15 ||  // Access valid direct.
                                    dr.EventType == 110 ||  // 	The Host has logged on.
                                    dr.EventType == 30 ||   // door opened by pass (Valid / Door Contact / Door Shunted)
                                    dr.EventType == 22 ||   // Door opened by Exit Button
                                    dr.EventType == 20 ||   // Access valid via boss
                                    dr.EventType == 27 ||   // Door Left Open Closed - Door closed after being left open.
                                    dr.EventType == 26)     // Door Left Open - Door held or left open.
                                {
                                    if (Properties.Settings.Default.LogDebugMessages)
                                        MiscFunctions.UpdateLogFile("Net2 record: " + dr.DeviceName + " - " + dr.UserName + " - " + dr.EventDateTime + " - " + dr.EventType);
                                    if (useDoorGroups)
                                    {
                                        // If door groups are on but the device name has no " - "
                                        // separator, the zone is blank and the include filter
                                        // below does not apply, so the event is kept.
                                        doorZone = Net2.ExtractDoorGroup(dr.DeviceName);
                                        if (Properties.Settings.Default.LogDebugMessages)
                                            MiscFunctions.UpdateLogFile("Net2 door zone: " + doorZone);
                                        if (!string.IsNullOrWhiteSpace(doorZone) && !string.IsNullOrWhiteSpace(doorZonesToInclude))
                                        {
                                            if (doorZonesToInclude.IndexOf(doorZone + ";", StringComparison.OrdinalIgnoreCase) < 0)
                                            {
                                                // do not process this event as it is not for a required door
                                                continue;
                                            }
                                        }
                                    }

                                    IUsers objNet2Users = Net2Client.ViewUserRecords(string.Format("UserId = {0}", dr.UserID), false);
                                    // The event is processed only when exactly one holder matches
                                    // the id. Otherwise it is skipped, although its id still moves
                                    // the checkpoint forward.
                                    if (objNet2Users.UsersList().Count == 1)
                                    {
                                        IUserView objNet2User = objNet2Users.UsersList().First().Value;
                                        try
                                        {
                                            tblUsers user = LookupSoldarixUser(se, objNet2User);
                                            if (user == null)
                                            {
                                                // If the import fails, user is null. The processing
                                                // call then throws, and the catch reports it; that
                                                // event produces no timesheet row.
                                                user = ImportNet2User(se, objNet2User);
                                            }
                                            // Mode 1 keeps a single row per day, with the first
                                            // event as login and each later event as logoff. Every
                                            // other value uses reader-based in/out processing.
                                            switch (processingMode)
                                            {
                                                case 1:
                                                    ProcessTimesheetAsFirstInLastOut(ref user, se, pc.device_id, pc.location_id, dr, doorZone);
                                                    break;
                                                default:
                                                    ProcessTimesheetAsNormal(ref user, se, pc.device_id, pc.location_id, dr, doorZone);
                                                    break;
                                            }
                                            // Saving after each event keeps one bad event from
                                            // rolling back the others, because a failure is caught
                                            // per event.
                                            se.SaveChanges();
                                        }
                                        catch (Exception ex)
                                        {
                                            new SoldarixException("GetTimes: Exception - ", ex, true);
                                            MiscFunctions.UpdateLogFile("GetTimes: Exception - " + ex.InnerException + Environment.NewLine + "StackTrace - " + ex.StackTrace);
                                        }
                                    }
                                }
                            }
                            // Saves a checkpoint every 100 rows. If the run stops partway, the
                            // next run starts from an id close to the stopping point instead of
                            // from the start.
                            if (count % 100 == 0 && count != 0)
                            {
                                pc.last_net2_event_id = last_event_id;
                                se.SaveChanges();
                            }
                        }
                        if (pc.last_net2_event_id != last_event_id)
                        {
                            pc.last_net2_event_id = last_event_id;
                        }
                        se.SaveChanges();
                        // Both follow-up steps run only after a successful event read. A failed
                        // ViewEvents call skips them.
                        ClearExpiredLogins(Properties.Settings.Default.MaxWorkingHours);
                        RemoveUserAccessLevel(Properties.Settings.Default.RemoveAccessNoSignIn, true);
                        if (bImportingOldEvents)
                        {
                            hasReimportedNet2Events = true;
                            MessageBox.Show("Finished processing event records");
                        }
                    }
                }
                else
                {
                    string lastErrorMessage = Net2Client.LastErrorMessage;
                    new SoldarixException(string.Format("GetTimes: Net2 ViewEvents method failed.  {0}, unable to retrieve sign in/out events - please seek assistance", lastErrorMessage),true);
                }
            }
            finally
            {
                isRunningGetTimes = false;
            }

        }

        /// <summary>
        /// An event from a device whose name does not contain the out text is a sign-in. Otherwise
        /// it closes the user's open rows for the same device, and the zone too when one is given,
        /// that started before the event, oldest first.
        /// </summary>
        static private void ProcessTimesheetAsNormal(ref tblUsers suser, SoldarixClientDBEntities se, int device_id, int location_id, Paxton.Net2.OemClientLibrary.EventsSet.EventRow dr, string door_zone)
        {
            if (!dr.DeviceName.ToLower().Contains(m_net2_out_str))
            {
                AddLoginTimesheetEntry(ref suser, device_id, location_id, dr.EventDateTime, door_zone);
            }
            else
            {
                bool bSignOutTaken = false;
                DateTime logoutDateTime = dr.EventDateTime;
                double workDay = Properties.Settings.Default.MaxWorkingHours;
                IEnumerable<tblTimes> suserTimesToday;
                if (string.IsNullOrEmpty(door_zone))
                {
                    suserTimesToday = suser.tblTime.Where(t => t.logoff_date == null && t.login_date < logoutDateTime && t.device_id == device_id).OrderBy(t => t.login_date);
                }
                else
                {
                    suserTimesToday = suser.tblTime.Where(t => t.logoff_date == null && t.login_date < logoutDateTime && t.device_id == device_id && t.login_reader.StartsWith(door_zone)).OrderBy(t => t.login_date);
                }
                // Example with a 12-hour day: open logins at 02:00 and 09:00 and a sign-out at
                // 17:00. The 02:00 row spans 15 hours, so it is closed at 03:00 and the loop moves
                // on. The 09:00 row spans 8 hours, so it takes the 17:00 logoff. Any open rows
                // after that are closed with zero length.
                foreach (var suserToday in suserTimesToday)
                {
                    if (!bSignOutTaken)
                    {
                        // check for (erroneous) overly long working day 
                        TimeSpan ts = dr.EventDateTime.Subtract(suserToday.login_date);
                        if (ts.TotalHours > workDay)
                        {
                            suserToday.logoff_date = suserToday.login_date.AddHours(1); // assume 1 hours work
                            suserToday.logoff_reader = "Closed - exceeded " + workDay + "max. hours";
                        }
                        else
                        {
                            suserToday.logoff_date = dr.EventDateTime;
                            suserToday.logoff_reader = door_zone;
                            bSignOutTaken = true;
                        }
                    }
                    else
                    {
                        suserToday.logoff_date = suserToday.login_date; // zero duration session for subsequent in/outs
                        suserToday.logoff_reader = "Closed - multiple sign-in";
                    }
                    suserToday.logoff_gps_latitude = 0;
                    suserToday.logoff_gps_longitude = 0;
                }

                // If no open row took the sign-out, the code tries to attach it to an auto-closed
                // row. If that fails, a zero-length row is recorded at the event time.
                if (!bSignOutTaken)
                {
                    if (!AllocateLogOutToAutoSignOut(ref suser, se, device_id, location_id, door_zone, logoutDateTime))
                    {
                        // new logoff without login today
                        AddTimesheetEntry(ref suser, device_id, location_id, dr.EventDateTime, door_zone, dr.EventDateTime, "Sign-out without sign-in");
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the latest row that ends exactly one hour after its login, which is the mark
        /// left by ClearExpiredLogins and the over-long rule. The row must have started within the
        /// working day before the sign-out, on the same device, location and zone. That row then
        /// takes the real logoff time.
        /// </summary>
        private static bool AllocateLogOutToAutoSignOut(ref tblUsers suser, SoldarixClientDBEntities se, int device_id, int location_id, string door_zone, DateTime logoutDateTime)
        {
            bool retVal = false;
            double workDay = Properties.Settings.Default.MaxWorkingHours;
            // The cast drops any fractional hours. For example, 12.5 hours and a logout at 18:00
            // give a window start of 06:00.
            DateTime max_login = logoutDateTime.Subtract(new TimeSpan((int)workDay, 0, 0));
            IEnumerable<tblTimes> suserTimes;
            if (string.IsNullOrEmpty(door_zone))
            {
                suserTimes = suser.tblTime.Where(t => t.login_date.AddHours(1) == t.logoff_date && t.login_date >= max_login && t.login_date <= logoutDateTime && t.device_id == device_id && t.location_id == location_id).OrderByDescending(t => t.login_date).Take(1);
            }
            else
            {
                suserTimes = suser.tblTime.Where(t => t.login_date.AddHours(1) == t.logoff_date && t.login_date >= max_login && t.login_date <= logoutDateTime && t.device_id == device_id && t.location_id == location_id && t.login_reader.StartsWith(door_zone)).OrderByDescending(t => t.login_date).Take(1);
            }
            foreach (tblTimes suserTime in suserTimes)
            {
                tblTimes t = suserTime;
                UpdateLogoffTimesheetEntry(ref t, logoutDateTime, door_zone);
                retVal = true;
                // Removes rows for this user whose login time equals the sign-out time on the same
                // device, location and zone.
                DeleteTimesheets(ref suser, se, device_id, location_id, door_zone, logoutDateTime);
            }
            return retVal;
        }

        /// <summary>
        /// Deletes the user's rows whose login matches the given time on the device, location and
        /// zone. Each failed Remove is reported and the loop goes on. A failed save is only logged.
        /// </summary>
        private static void DeleteTimesheets(ref tblUsers suser, SoldarixClientDBEntities se, int device_id, int location_id, string door_zone, DateTime loginDateTime)
        {
            IEnumerable<tblTimes> suserTimesToDelete;
            if (string.IsNullOrEmpty(door_zone))
            {
                suserTimesToDelete = suser.tblTime.Where(t => t.login_date == loginDateTime && t.device_id == device_id && t.location_id == location_id).ToList();
            }
            else
            {
                suserTimesToDelete = suser.tblTime.Where(t => t.login_date == loginDateTime && t.device_id == device_id && t.location_id == location_id && t.login_reader.StartsWith(door_zone)).ToList();
            }
            try
            {
                foreach (tblTimes suserTime in suserTimesToDelete)
                {
                    try
                    {
                        se.tblTimes.Remove(suserTime);
                    }
                    catch (Exception ex)
                    {
                        new SoldarixException("DeleteTimesheets: Exception - ", ex, true);
                        MiscFunctions.UpdateLogFile("DeleteTimesheets: Exception - " + ex.InnerException + Environment.NewLine + "StackTrace - " + ex.StackTrace);
                    }
                }
                se.SaveChanges();
            }
            catch (Exception e2)
            {
                MiscFunctions.UpdateLogFile("DeleteTimesheets: Exception - " + e2.InnerException + Environment.NewLine + "StackTrace - " + e2.StackTrace + e2.Message);
            }
        }
        

        /// <summary>
        /// Matches any existing row whose login falls on the same calendar date as the event. If
        /// there is none, the event becomes the login; otherwise it becomes the logoff of that row.
        /// For example, events at 08:00, 12:00 and 17:00 leave one row from 08:00 to 17:00. It
        /// returns true in every case that does not throw.
        /// </summary>
        static public bool ProcessTimesheetAsFirstInLastOut(ref tblUsers suser, SoldarixClientDBEntities se, int device_id, int location_id, Paxton.Net2.OemClientLibrary.EventsSet.EventRow dr, string door_zone)
        {

            tblTimes suserToday = suser.tblTime.FirstOrDefault(t => t.login_date.Date == dr.EventDateTime.Date);
            if (suserToday == null)
                AddLoginTimesheetEntry(ref suser, device_id, location_id, dr.EventDateTime, door_zone);
            else
                UpdateLogoffTimesheetEntry(ref suserToday, dr.EventDateTime, door_zone);

            return true;
        }

        /// <summary>
        /// Returns the text before the first " - " in the device name; for example, "North - Door
        /// 1" gives "North". It gives "" when door groups are off, when the separator is missing,
        /// or when the name starts with the separator.
        /// </summary>
        public static string ExtractDoorGroup(string device_name)
        {
            int dash_index = Properties.Settings.Default.Net2_UseDoorGroups ? device_name.IndexOf(" - ") : 0;
            if (dash_index <= 0)
            {
                return "";
            }
            return device_name.Substring(0, dash_index);
        }

        /// <summary>
        /// Works only when the first PC row allows automatic sign-out. Rows left open longer than
        /// the maximum hours are closed exactly one hour after login, the mark that
        /// AllocateLogOutToAutoSignOut later looks for. It uses its own context and covers all
        /// users.
        /// </summary>
        static private void ClearExpiredLogins(double max_work_hours)
        {

            SoldarixClientDBEntities se = new SoldarixClientDBEntities();
            tblPCs pc = se.tblPC.FirstOrDefault();
            if (pc.automatic_sign_out)
            {
                DateTime expiredLoginDateTime = DateTime.Now.AddHours(0 - max_work_hours);

                List<tblTimes> staleLogins = se.tblTimes.Where(t => t.logoff_date == null && t.login_date <= expiredLoginDateTime).ToList<tblTimes>();
                foreach (tblTimes staleLogin in staleLogins)
                {
                    staleLogin.logoff_date = staleLogin.login_date.AddHours(1);
                    staleLogin.logoff_reader = "Auto closed - exceeded " + max_work_hours + " hours";
                }
                se.SaveChanges();
            }

        }

        /// <summary>
        /// Sets the logoff time and reader and zeroes the logoff coordinates. Saving is left to the
        /// caller.
        /// </summary>
        static private void UpdateLogoffTimesheetEntry(ref tblTimes ts, DateTime logoff_dt, string door_zone)
        {
            ts.logoff_reader = door_zone;
            ts.logoff_date = logoff_dt;
            ts.logoff_gps_latitude = 0;
            ts.logoff_gps_longitude = 0;
        }

        /// <summary>
        /// Reuses a row whose login time matches the event exactly, so reading the same event again
        /// does not add a second row. A reused row is reopened, with its logoff fields cleared. If
        /// an exception occurs, it is shown in a message box and the method returns null.
        /// </summary>
        static public tblTimes AddLoginTimesheetEntry(ref tblUsers suser, int device_id, int location_id, DateTime event_dt, string door_zone)
        {
            tblTimes suserToday = suser.tblTime.FirstOrDefault(t => t.login_date.Equals(event_dt));
            tblCSCS card = suser.tblCSCS.FirstOrDefault();
            // Users without a qualification get visit type 0.
            int visit_type_id = card == null ? 0 : card.visit_type_id; 
            bool isNewTimesheetRecord = false;
            try
            {
                if (suserToday == null)
                {
                    suserToday = new tblTimes();
                    suserToday.time_guid = Guid.NewGuid();
                    suserToday.user_guid = suser.user_guid;
                    suserToday.login_date = event_dt;
                    // Stores DayOfWeek as a number, where Sunday gives 0.
                    suserToday.dow_id = (int)event_dt.DayOfWeek;
                    suserToday.device_id = device_id;
                    isNewTimesheetRecord = true;
                }
                suserToday.supplier_guid = suser.supplier_guid;
                suserToday.login_reader = door_zone;
                suserToday.login_gps_latitude = 0m;
                suserToday.login_gps_longitude = 0m;
                suserToday.location_id = location_id;
                suserToday.user_type_id = suser.user_type_id;
                suserToday.visit_type_id = visit_type_id;
                suserToday.logoff_reader = "";
                suserToday.logoff_date = null;
                suserToday.logoff_gps_latitude = 0;
                suserToday.logoff_gps_longitude = 0;
                if (isNewTimesheetRecord)
                    suser.tblTime.Add(suserToday);
            }
            catch (Exception ex)
            {
                MessageBox.Show("AddLoginTimesheetEntry: Exception - " + ex.Message + " - " + ex.InnerException + " = " + ex.StackTrace);
                return null;
            }
            return suserToday;
        }
        
        /// <summary>
        /// Records a sign-in and a sign-out together in one row, using AddLoginTimesheetEntry
        /// followed by UpdateLogoffTimesheetEntry.
        /// </summary>
        static private void AddTimesheetEntry(ref tblUsers suser, int device_id, int location_id, DateTime login_dt, string login_reader, DateTime logoff_dt, string logoff_reader)
        {
            tblTimes suserToday = AddLoginTimesheetEntry(ref suser, device_id, location_id, login_dt, login_reader);
            UpdateLogoffTimesheetEntry(ref suserToday, logoff_dt, logoff_reader);
        }

        /// <summary>
        /// Runs at most once per calendar day and only when DaysSinceLastLogin is at least 1. It
        /// finds local users whose latest login is older than the cutoff and changes their Net2
        /// access level, sending up to 10 users per Net2 query.
        /// </summary>
        static public void RemoveUserAccessLevel(int DaysSinceLastLogin, bool isLogCount)
        {
            int user_access_removed_count = 0;
            int expiredCount = 0;
            int totalUserCount = 0;

            int accessLevelId = Properties.Settings.Default.RemoveAccessLevelNet2Id;

            if (DaysSinceLastLogin < 1)
            {
                return;
            }
            DateTime? lastRun = Properties.Settings.Default.RemoveAccessLastRun;
            if (lastRun != null)
            {
                DateTime lastRunDate = (DateTime)lastRun;
                // Cut back to midnight so the check works on calendar days. For example, a run
                // yesterday at 23:00 becomes midnight yesterday; at 08:00 today the gap is 32
                // hours, so Days is 1 and the run goes ahead.
                lastRunDate = lastRunDate.Date + new TimeSpan(0, 0, 0);
                if ((DateTime.Now - lastRunDate).Days < 1)
                {
                    return;
                }
            }

            // The cutoff is midnight today minus the day count. For example, 30 days counts any
            // last login before midnight 30 days ago.
            DateTime expiredLoginDateTime = DateTime.Now.Date.AddDays(0 - DaysSinceLastLogin);

            MiscFunctions.UpdateLogFile(string.Format("RemoveUserAccessLevel: Checking if there are any users who have not signed in since {0}", expiredLoginDateTime));

            if (isConnectedToNet2 && !string.IsNullOrWhiteSpace(Net2.m_net2_soldarix_user_guid_field))
            {
                SoldarixClientDBEntities se = new SoldarixClientDBEntities();
                se.Database.CommandTimeout = 180;

                // Groups all timesheet rows by user and keeps each user's latest login. Users with
                // no rows at all are never considered.
                var MaxLogins = from t in se.tblTimes
                                group t by t.user_guid into g
                                select new { User_Guid = g.Key, LastLoginDate = g.Max(t => t.login_date) };

                totalUserCount = MaxLogins.Count();

                MiscFunctions.UpdateLogFile(string.Format("RemoveUserAccessLevel: Found {0} users whose access needs removing", totalUserCount));

                if (accessLevelId != 0)
                {
                    MessageBox.Show("About to set user accesslevel to " + accessLevelId + " in net2 who have not signed in since " + expiredLoginDateTime, "Remove Net2 User Access Level");
                }
                int intervalCount = 0;
                int updateTotal = 0;
                StringBuilder sb = null;
                foreach (var login in MaxLogins)
                {
                    if (login.LastLoginDate < expiredLoginDateTime)
                    {
                        if (intervalCount == 0)
                        {
                            // With a non-zero target level, the query selects holders at level 0
                            // so they can be moved to that level. With a target of 0, it selects
                            // holders at any non-zero level so their access can be cleared.
                            if (accessLevelId != 0)
                            {
                                sb = new StringBuilder("  AccessLevelID = 0 AND " + Net2.m_net2_soldarix_user_guid_field + " IN (");
                            }
                            else
                            {
                                sb = new StringBuilder("  AccessLevelID != 0 AND " + Net2.m_net2_soldarix_user_guid_field + " IN (");
                            }
                        }
                        sb.Append("'");
                        sb.Append(login.User_Guid.ToString());
                        sb.Append("',");
                        intervalCount++;
                        expiredCount++;
                    }

                    updateTotal++;

                    if (intervalCount > 0)
                    {
                        if (intervalCount == 10 || updateTotal == totalUserCount)
                        {
                            sb.Length -= 1;
                            sb.Append(")");
                            user_access_removed_count += RemoveNet2UserAccessLevels(sb.ToString());
                            intervalCount = 0;
                        }
                    }
                }
            }
            // The run time is saved even when Net2 is not connected. The daily limit therefore
            // also skips any retry on the same day.
            Properties.Settings.Default.RemoveAccessLastRun = DateTime.Now;
            Properties.Settings.Default.Save();
            if (isLogCount)
            {
                MiscFunctions.UpdateLogFile("Out of " + expiredCount + " expired users over " + DaysSinceLastLogin + " days since last sign-in, " + user_access_removed_count + (accessLevelId != 0 ? " user accesses enabled in Net2" : " user accesses removed in Net2"));
            }
        }

        /// <summary>
        /// Runs one filtered Net2 query and returns the number of holders that were updated. A null
        /// result counts as zero.
        /// </summary>
        private static int RemoveNet2UserAccessLevels(string net2Where)
        {
            int removal_count = 0;
            IUsers net2_users = Net2Client.ViewUserRecords(net2Where);
            if (net2_users != null)
            {
                foreach (UsersSet.UserRow net2User in net2_users.UsersDataSource.User)
                {
                    removal_count += RemoveIndividualUserAccessLevel(net2User);
                }
            }
            return removal_count;
        }

        /// <summary>
        /// Rewrites the holder's full record, changing only the access level to the configured one.
        /// Null columns are sent as null, the picture as null, and a missing expiry as a fixed
        /// early date. Custom fields are read back first so that they are sent unchanged. It
        /// returns 1 on success and 0 otherwise.
        /// </summary>
        private static int RemoveIndividualUserAccessLevel(UsersSet.UserRow net2_user)
        {
            bool result = false;
            try
            {
                string[] customFields = PopulateCustomFields(net2_user);

                result = Net2Client.UpdateUserRecord(net2_user.UserID, Properties.Settings.Default.RemoveAccessLevelNet2Id, net2_user.DepartmentID, net2_user.AntiPassbackUser, net2_user.AlarmUser,
                        net2_user.IsFirstNameNull() ? null : net2_user.FirstName,
                        net2_user.IsMiddleNameNull() ? null : net2_user.MiddleName,
                        net2_user.IsSurnameNull() ? null : net2_user.Surname,
                        net2_user.IsTelephoneNull() ? null : net2_user.Telephone,
                        net2_user.IsExtensionNull() ? null : net2_user.Extension,
                        net2_user.IsPINNull() ? null : net2_user.PIN,
                        null, net2_user.ActivateDate, net2_user.Active,
                        net2_user.IsFaxNull() ? null : net2_user.Fax,
                        net2_user.IsExpiryDateNull() ? new DateTime(1753, 1, 1) : net2_user.ExpiryDate, customFields);
                MiscFunctions.UpdateLogFile("RemoveIndividualUserAccessLevel: User AccessLevel Removed: " + net2_user.FirstName + " " + net2_user.Surname + " (" + net2_user.Field14_50 + ")");
            }
            catch (Exception ex2)
            {
                MiscFunctions.UpdateLogFile("RemoveIndividualUserAccessLevel: Error - " + ex2.Message + Environment.NewLine + "Stack Trace - " + ex2.StackTrace);
            }
            if (!result)
            {
                new SoldarixException("RemoveIndividualUserAccessLevel: Error - " + Net2Client.LastErrorMessage + " <><> User: " + net2_user.FirstName + " " + net2_user.Surname + " (" + net2_user.Field14_50 + ")", false);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Maps a 1-based custom index to its Net2 column name: 1 and 2 give "_100" columns, 13
        /// gives "Field13_Memo", and all others give "_50" columns; for example, 14 gives
        /// "Field14_50".
        /// </summary>
        private static string CustomColumnFromIndex(int customIdx)
        {
            switch (customIdx)
            {
                case 1:
                    return string.Format(CultureInfo.InvariantCulture, "Field{0}_100", customIdx);

                case 2:
                    return string.Format(CultureInfo.InvariantCulture, "Field{0}_100", customIdx);

                case 13:
                    return string.Format(CultureInfo.InvariantCulture, "Field{0}_Memo", customIdx);
            }
            return string.Format(CultureInfo.InvariantCulture, "Field{0}_50", customIdx);
        }

        /// <summary>
        /// Fills slots 1 to 14 from the matching columns, turning database nulls into "". Slot 0
        /// stays null. The result has the same layout that Net2User and ImportNet2User use.
        /// </summary>
        static private string[] PopulateCustomFields(UsersSet.UserRow user)
        {
            string[] customFields = new string[CUSTOM_FIELD_COUNT + 1];
            for (int i = 1; i < CUSTOM_FIELD_COUNT + 1; i++)
            {
                string colName = CustomColumnFromIndex(i);
                if (user.IsNull(colName))
                {
                    customFields[i] = "";
                }
                else
                {
                    customFields[i] = (string)user[colName];
                }
            }
            return customFields;
        }
    }
}
