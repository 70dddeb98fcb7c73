// Stand-in for the Paxton Net2 OEM client library (part of a server that commands doors): the
// typed data sets through which it hands out card holders, departments and events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Paxton.Net2.OemClientLibrary
{
    /// <summary>
    /// A table whose rows are of type TRow and that can be enumerated as such.
    /// </summary>
    public class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        private readonly Func<DataRowBuilder, TRow> m_newRow;

        public TypedTable(string name, Func<DataRowBuilder, TRow> newRow, params string[] columns) : base(name)
        {
            m_newRow = newRow;
            foreach (string column in columns)
            {
                string[] part = column.Split(':');
                Columns.Add(part[0], part.Length > 1 ? Type.GetType("System." + part[1]) : typeof(string));
            }
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return m_newRow(builder);
        }

        public IEnumerator<TRow> GetEnumerator()
        {
            return Rows.Cast<TRow>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class UsersSet : DataSet
    {
        public const string CUSTOM_FIELDS = "Field1_100,Field2_100,Field3_50,Field4_50,Field5_50,Field6_50,Field7_50,Field8_50,Field9_50,Field10_50,Field11_50,Field12_50,Field13_Memo,Field14_50";

        public TypedTable<UserRow> User { get; } = new TypedTable<UserRow>("User", b => new UserRow(b),
            ("UserID:Int32,AccessLevelID:Int32,DepartmentID:Int32,Department,AntiPassbackUser:Boolean,AlarmUser:Boolean,Active:Boolean," +
             "ActivateDate:DateTime,ExpiryDate:DateTime,FirstName,MiddleName,Surname,Telephone,Extension,PIN,Picture,Fax," + CUSTOM_FIELDS).Split(','));

        public UsersSet()
        {
            Tables.Add(User);
        }

        /// <summary>
        /// One card holder; it is also the holder's IUserView, so its custom fields can be read
        /// by name.
        /// </summary>
        public class UserRow : DataRow, IUserView
        {
            internal UserRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// A DBNull or missing string gives null here through the as-cast, where a generated
            /// typed row's getter throws StrongTypingException instead.
            /// </summary>
            private string Text(string column)
            {
                return this[column] as string;
            }

            /// <summary>
            /// A DBNull in these int, bool and DateTime columns makes the cast throw
            /// InvalidCastException here, where a generated typed row throws StrongTypingException.
            /// </summary>
            public int UserID { get { return (int)this["UserID"]; } }
            public int DepartmentID { get { return (int)this["DepartmentID"]; } }
            public DateTime ActivateDate { get { return (DateTime)this["ActivateDate"]; } }
            public int UserId { get { return UserID; } }
            public int AccessLevelId { get { return (int)this["AccessLevelID"]; } }
            public int DepartmentId { get { return DepartmentID; } }
            public DateTime ActivationDate { get { return ActivateDate; } }
            public string Department { get { return Text("Department"); } }
            public bool AntiPassbackUser { get { return (bool)this["AntiPassbackUser"]; } }
            public bool AlarmUser { get { return (bool)this["AlarmUser"]; } }
            public bool Active { get { return (bool)this["Active"]; } }
            public DateTime ExpiryDate { get { return (DateTime)this["ExpiryDate"]; } }
            public string FirstName { get { return Text("FirstName"); } }
            public string MiddleName { get { return Text("MiddleName"); } }
            public string Surname { get { return Text("Surname"); } }
            public string Telephone { get { return Text("Telephone"); } }
            public string Extension { get { return Text("Extension"); } }
            public string PIN { get { return Text("PIN"); } }
            public string Picture { get { return Text("Picture"); } }
            public string Fax { get { return Text("Fax"); } }
            public string Field1_100 { get { return Text("Field1_100"); } }
            public string Field2_100 { get { return Text("Field2_100"); } }
            public string Field3_50 { get { return Text("Field3_50"); } }
            public string Field4_50 { get { return Text("Field4_50"); } }
            public string Field5_50 { get { return Text("Field5_50"); } }
            public string Field6_50 { get { return Text("Field6_50"); } }
            public string Field7_50 { get { return Text("Field7_50"); } }
            public string Field8_50 { get { return Text("Field8_50"); } }
            public string Field9_50 { get { return Text("Field9_50"); } }
            public string Field10_50 { get { return Text("Field10_50"); } }
            public string Field11_50 { get { return Text("Field11_50"); } }
            public string Field12_50 { get { return Text("Field12_50"); } }
            public string Field13_Memo { get { return Text("Field13_Memo"); } }
            public string Field14_50 { get { return Text("Field14_50"); } }

            public bool IsExpiryDateNull() { return IsNull("ExpiryDate"); }
            public bool IsFirstNameNull() { return IsNull("FirstName"); }
            public bool IsMiddleNameNull() { return IsNull("MiddleName"); }
            public bool IsSurnameNull() { return IsNull("Surname"); }
            public bool IsTelephoneNull() { return IsNull("Telephone"); }
            public bool IsExtensionNull() { return IsNull("Extension"); }
            public bool IsPINNull() { return IsNull("PIN"); }
            public bool IsFaxNull() { return IsNull("Fax"); }
        }
    }

    public class DepartmentsSet : DataSet
    {
        public TypedTable<DepartmentRow> Department { get; } = new TypedTable<DepartmentRow>("Department", b => new DepartmentRow(b), "DepartmentID:Int32", "Name");

        public DepartmentsSet()
        {
            Tables.Add(Department);
        }

        public class DepartmentRow : DataRow
        {
            internal DepartmentRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int DepartmentID { get { return (int)this["DepartmentID"]; } }
            public string Name { get { return this["Name"] as string; } }
        }
    }

    public class EventsSet : DataSet
    {
        public TypedTable<EventRow> Event { get; } = new TypedTable<EventRow>("Event", b => new EventRow(b),
            "EventID:Int32", "UserID:Int32", "EventType:Int32", "DeviceName", "UserName", "EventDateTime:DateTime");

        public EventsSet()
        {
            Tables.Add(Event);
        }

        public class EventRow : DataRow
        {
            internal EventRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int EventID { get { return (int)this["EventID"]; } }
            public int UserID { get { return (int)this["UserID"]; } }
            public int EventType { get { return (int)this["EventType"]; } }
            public string DeviceName { get { return this["DeviceName"] as string; } }
            public string UserName { get { return this["UserName"] as string; } }
            public DateTime EventDateTime { get { return (DateTime)this["EventDateTime"]; } }

            public bool IsUserIDNull() { return IsNull("UserID"); }
        }
    }
}
