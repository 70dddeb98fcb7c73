// Stand-in for the Paxton Net2 OEM client library, which talks to a Net2 server (a server that
// commands doors). This one keeps, in memory for the life of the process, what a fresh server
// holds: one operator, "System engineer" (id 1), whom AuthenticateUser accepts with the password
// it is given (a sign-in stand-in); the access levels 0 (no access) and 1 (all hours, all doors);
// departments, card holders, cards and events (empty until a caller adds rows to Events); and no
// doors. Where-clauses are applied with DataTable.Select.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Paxton.Net2.OemClientLibrary
{
    public class Net2OemReconnectedEventArgs : EventArgs
    {
        public bool ReAuthenticationRequired { get; set; }
    }

    public class Net2OemDisconnectedEventArgs : EventArgs
    {
    }

    public interface IOperators
    {
        Dictionary<int, string> UsersDictionary();
    }

    public interface IDoorView
    {
        string Name { get; }
        int Address { get; }
    }

    public interface IDoors
    {
        IEnumerable<IDoorView> DoorsList();
    }

    public interface IAccessLevels
    {
        Dictionary<int, string> AccessLevelsDictionary();
    }

    public interface IUserView
    {
        int UserId { get; }
        int AccessLevelId { get; }
        int DepartmentId { get; }
        bool Active { get; }
        bool AntiPassbackUser { get; }
        bool AlarmUser { get; }
        string FirstName { get; }
        string MiddleName { get; }
        string Surname { get; }
        string Telephone { get; }
        string Extension { get; }
        string PIN { get; }
        string Picture { get; }
        string Fax { get; }
        string Department { get; }
        string Field14_50 { get; }
        DateTime ActivationDate { get; }
        DateTime ExpiryDate { get; }
    }

    public interface IUsers
    {
        Dictionary<int, IUserView> UsersList();
        UsersSet UsersDataSource { get; }
    }

    public interface IDepartments
    {
        DepartmentsSet DepartmentsDataSource { get; }
    }

    public interface IEvents
    {
        EventsSet EventsDataSource { get; }
    }

    public class OemClient : IDisposable, IOperators, IDoors, IAccessLevels, IUsers, IDepartments, IEvents
    {
        private static readonly object s_lock = new object();
        private static readonly UsersSet s_users = new UsersSet();
        private static readonly DepartmentsSet s_departments = new DepartmentsSet();
        private static readonly Dictionary<int, int> s_cards = new Dictionary<int, int>();

        /// <summary>
        /// The server's event log; empty until a caller adds rows.
        /// </summary>
        public static readonly EventsSet Events = new EventsSet();

        private UsersSet m_users;
        private EventsSet m_events;

        /// <summary>
        /// Host and port are ignored and nothing connects, so construction cannot fail for an
        /// unreachable server as the real client's connection to its Net2 server can.
        /// </summary>
        public OemClient(string remoteHost, int remotePort)
        {
        }

        public string LastErrorMessage { get; private set; }

        /// <summary>
        /// Neither event is ever raised by this stub, unlike the real client, which raises them
        /// when its server connection drops or comes back.
        /// </summary>
        public event EventHandler<Net2OemReconnectedEventArgs> Net2ServerReconnected;
        public event EventHandler<Net2OemDisconnectedEventArgs> Net2ServerDisconnected;

        /// <summary>
        /// Releases nothing, since the constructor opened no connection.
        /// </summary>
        public void Dispose()
        {
        }

        private bool Fail(string message)
        {
            LastErrorMessage = message;
            return false;
        }

        public IOperators GetListOfOperators()
        {
            return this;
        }

        public Dictionary<int, string> UsersDictionary()
        {
            return new Dictionary<int, string> { { 1, "System engineer" } };
        }

        public Dictionary<string, int> AuthenticateUser(int operatorId, string password)
        {
            LastErrorMessage = null;
            if (operatorId != 1)
            {
                Fail("Unknown operator " + operatorId);
                return null;
            }
            return new Dictionary<string, int>();
        }

        public IDoors ViewDoors()
        {
            return this;
        }

        public IEnumerable<IDoorView> DoorsList()
        {
            return new IDoorView[0];
        }

        public bool OpenDoor(string doorName)
        {
            return Fail("No door named " + doorName);
        }

        public bool HoldDoorOpen(int address)
        {
            return Fail("No door at " + address);
        }

        public bool CloseDoor(int address)
        {
            return Fail("No door at " + address);
        }

        public IAccessLevels ViewAccessLevels()
        {
            return this;
        }

        public Dictionary<int, string> AccessLevelsDictionary()
        {
            return new Dictionary<int, string> { { 0, "No access" }, { 1, "All hours, all doors" } };
        }

        public IUsers ViewUserRecords(string where)
        {
            return ViewUserRecords(where, true);
        }

        /// <summary>
        /// The holders that match the where-clause, as copies; null when the clause is refused.
        /// The stand-in takes no notice of the flag.
        /// </summary>
        public IUsers ViewUserRecords(string where, bool flag)
        {
            LastErrorMessage = null;
            OemClient view = new OemClient(null, 0);
            view.m_users = new UsersSet();
            try
            {
                lock (s_lock)
                {
                    // Only != is rewritten, and also inside quoted text; a clause that Select
                    // cannot parse, or a null clause (whose Replace call throws), lands in the
                    // catch, so the method returns null with LastErrorMessage set.
                    foreach (DataRow row in s_users.User.Select(where.Replace("!=", "<>")))
                        view.m_users.User.ImportRow(row);
                }
            }
            catch (Exception ex)
            {
                Fail(ex.Message);
                return null;
            }
            return view;
        }

        public Dictionary<int, IUserView> UsersList()
        {
            return m_users.User.ToDictionary(u => u.UserID, u => (IUserView)u);
        }

        public UsersSet UsersDataSource
        {
            get { return m_users; }
        }

        /// <summary>
        /// daysEnabled and scheduleModifier are ignored here, unlike the real call, which sends
        /// them to the server with the rest of the record.
        /// </summary>
        public int AddNewUser(int accessLevelId, int departmentId, bool antiPassbackUser, bool alarmUser, string firstName, string middleName, string surname, string telephone, string extension, string pin, string picture, DateTime activationDate, int daysEnabled, int scheduleModifier, bool active, string fax, DateTime expiryDate, string[] customFields)
        {
            lock (s_lock)
            {
                DataRow row = s_users.User.NewRow();
                row["UserID"] = s_users.User.Rows.Count == 0 ? 1 : s_users.User.Max(u => u.UserID) + 1;
                s_users.User.Rows.Add(row);
                UpdateUserRecord((int)row["UserID"], accessLevelId, departmentId, antiPassbackUser, alarmUser, firstName, middleName, surname, telephone, extension, pin, picture, activationDate, active, fax, expiryDate, customFields);
                return (int)row["UserID"];
            }
        }

        /// <summary>
        /// Writes every value given; a custom field slot (1 to 14) left null keeps its value.
        /// </summary>
        public bool UpdateUserRecord(int userId, int accessLevelId, int departmentId, bool antiPassbackUser, bool alarmUser, string firstName, string middleName, string surname, string telephone, string extension, string pin, string picture, DateTime activationDate, bool active, string fax, DateTime expiryDate, string[] customFields)
        {
            LastErrorMessage = null;
            lock (s_lock)
            {
                UsersSet.UserRow row = s_users.User.FirstOrDefault(u => u.UserID == userId);
                if (row == null)
                    return Fail("No user with id " + userId);
                DepartmentsSet.DepartmentRow department = s_departments.Department.FirstOrDefault(d => d.DepartmentID == departmentId);
                object[] values = { accessLevelId, departmentId, department == null ? null : department.Name, antiPassbackUser, alarmUser, active, activationDate, expiryDate, firstName, middleName, surname, telephone, extension, pin, picture, fax };
                for (int i = 0; i < values.Length; i++)
                    row[i + 1] = values[i] ?? DBNull.Value;
                string[] fields = UsersSet.CUSTOM_FIELDS.Split(',');
                for (int i = 1; customFields != null && i < customFields.Length && i <= fields.Length; i++)
                {
                    if (customFields[i] != null)
                        row[fields[i - 1]] = customFields[i];
                }
                return true;
            }
        }

        public IDepartments ViewDepartments()
        {
            return this;
        }

        public DepartmentsSet DepartmentsDataSource
        {
            get { return s_departments; }
        }

        public void AddDepartment(string name)
        {
            lock (s_lock)
            {
                int id = s_departments.Department.Rows.Count == 0 ? 1 : s_departments.Department.Max(d => d.DepartmentID) + 1;
                s_departments.Department.Rows.Add(id, name);
            }
        }

        /// <summary>
        /// At most maxRows events that match the where-clause, in the given order; null when the
        /// clause is refused.
        /// </summary>
        public IEvents ViewEvents(int maxRows, string where, string orderBy)
        {
            LastErrorMessage = null;
            OemClient view = new OemClient(null, 0);
            view.m_events = new EventsSet();
            try
            {
                lock (s_lock)
                {
                    foreach (DataRow row in Events.Event.Select(where, orderBy).Take(maxRows))
                        view.m_events.Event.ImportRow(row);
                }
            }
            catch (Exception ex)
            {
                Fail(ex.Message);
                return null;
            }
            return view;
        }

        public EventsSet EventsDataSource
        {
            get { return m_events; }
        }

        /// <summary>
        /// tokenTypeId is not kept, since a card is stored only as token number to user id, whereas
        /// the real call registers the token with its type.
        /// </summary>
        public bool AddCard(int tokenNumber, int tokenTypeId, int userId)
        {
            LastErrorMessage = null;
            lock (s_lock)
            {
                if (s_cards.ContainsKey(tokenNumber))
                    return Fail("Token " + tokenNumber + " is already held by user " + s_cards[tokenNumber]);
                if (!s_users.User.Any(u => u.UserID == userId))
                    return Fail("No user with id " + userId);
                s_cards.Add(tokenNumber, userId);
                return true;
            }
        }

        public bool DeleteCard(int tokenNumber)
        {
            LastErrorMessage = null;
            lock (s_lock)
            {
                return s_cards.Remove(tokenNumber) || Fail("No token " + tokenNumber);
            }
        }
    }
}
