/*
 * A hand-written typed DataSet for the timesheet database. The generic Table<TRow> base builds its
 * columns from name and type pairs and makes every new row an instance of the matching Row
 * subclass. The Row base maps each property, through CallerMemberName, to the column with the same
 * name. It turns DBNull into the type's default on read and null into DBNull on write. Ten table
 * instances are held in readonly fields and registered by the constructor. The table adapters read
 * each table's name and column order from these classes and treat the first column as the key.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace DataSets
{
    /// <summary>
    /// Typed data set over the timesheet database. Each table's columns are named as in the
    /// database, so the table adapters fill and update them by name.
    /// </summary>
    public class TimesheetDataSet : DataSet
    {
        #region Base classes
        /// <summary>
        /// A typed table: [index] returns the typed row, and new rows are built as TRow.
        /// </summary>
        public abstract class Table<TRow> : DataTable where TRow : Row
        {
            /// <summary>
            /// Factory from the concrete table, such as b =&gt; new ActivityRow(b).
            /// NewRowFromBuilder calls it, so NewRow, Fill and Rows.Add all create the typed
            /// subclass, and the cast in this[int] succeeds.
            /// </summary>
            private readonly Func<DataRowBuilder, TRow> createRow;

            /// <summary>
            /// columns holds name and type pairs. The first column is the key.
            /// </summary>
            protected Table(string name, Func<DataRowBuilder, TRow> createRow, params object[] columns) : base(name)
            {
                this.createRow = createRow;
                // The array is read in pairs, with the name at even indexes and the type at odd
                // ones. For example, ("RoleId", typeof(short), "Name", typeof(string)) runs with i
                // = 0 and i = 2 and adds two columns in that order. An odd-length array makes
                // columns[i + 1] go out of range, and a value in the wrong slot throws
                // InvalidCastException.
                for (int i = 0; i < columns.Length; i += 2)
                    Columns.Add((string)columns[i], (Type)columns[i + 1]);
            }

            /// <summary>
            /// The index is the row's position in Rows, not its key value. An index out of range
            /// throws, as Rows[index] does.
            /// </summary>
            public TRow this[int index]
            {
                get { return (TRow)Rows[index]; }
            }

            /// <summary>
            /// Reports TRow as the row type, which matches the rows that NewRowFromBuilder
            /// produces.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            /// <summary>
            /// DataTable calls this for each row it creates, so every row passes through createRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return createRow(builder);
            }
        }

        /// <summary>
        /// A typed row: each property reads and writes the column of its own name. A null column
        /// reads as the type's default, so nullable columns are checked with Is...Null first.
        /// </summary>
        public abstract class Row : DataRow
        {
            /// <summary>
            /// Only a DataTable supplies the builder. The concrete rows keep their constructors
            /// internal, so rows are made through their tables.
            /// </summary>
            protected Row(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// CallerMemberName fills column with the calling property's name, so ActivityRow.Name
            /// reads this["Name"]. A property must therefore keep the exact name of its column, or
            /// the indexer throws for an unknown column. NULL reads as default(T): 0 for ids,
            /// DateTime.MinValue for dates and null for strings. (T)value unboxes, so T must match
            /// the column type exactly: Get&lt;int&gt; on a long column throws
            /// InvalidCastException.
            /// </summary>
            protected T Get<T>([CallerMemberName] string column = null)
            {
                object value = this[column];
                return value is DBNull ? default(T) : (T)value;
            }

            /// <summary>
            /// Inside a setter the caller name is still the property name. Only a null reference
            /// becomes DBNull, so a boxed value type such as DateTime or long can never clear a
            /// column through this method.
            /// </summary>
            protected void Set(object value, [CallerMemberName] string column = null)
            {
                this[column] = value ?? DBNull.Value;
            }
        }
        #endregion

        #region Tables
        /// <summary>
        /// Key ActivityId, linked to a job code by JobCodeId.
        /// </summary>
        public class ActivityDataTable : Table<ActivityRow>
        {
            public ActivityDataTable() : base("Activity", b => new ActivityRow(b),
                "ActivityId", typeof(long), "JobCodeId", typeof(long), "Code", typeof(string), "Name", typeof(string),
                "CreationDateTime", typeof(DateTime), "DisabledDateTime", typeof(DateTime)) { }
            /// <summary>
            /// Looks the column up by name on each call, so it returns the column object this table
            /// already holds.
            /// </summary>
            public DataColumn DisabledDateTimeColumn { get { return Columns["DisabledDateTime"]; } }
        }

        /// <summary>
        /// TimesheetStatusId is short, the same type as the key of TimesheetStatusDataTable.
        /// </summary>
        public class TimesheetDataTable : Table<TimesheetRow>
        {
            public TimesheetDataTable() : base("Timesheet", b => new TimesheetRow(b),
                "TimesheetId", typeof(long), "UserId", typeof(long), "TimesheetStatusId", typeof(short),
                "StatusChangerUserId", typeof(long), "WeekEndDate", typeof(DateTime), "StatusChangeDescription", typeof(string),
                "CreationDateTime", typeof(DateTime), "StatusChangeDateTime", typeof(DateTime)) { }
        }

        /// <summary>
        /// Hours is decimal; TimesheetRow.Hours reads it with Get&lt;decimal&gt;, which needs that
        /// exact type.
        /// </summary>
        public class TimesheetActivityEntryDataTable : Table<TimesheetActivityEntryRow>
        {
            public TimesheetActivityEntryDataTable() : base("TimesheetActivityEntry", b => new TimesheetActivityEntryRow(b),
                "TimesheetActivityEntryId", typeof(long), "TimesheetId", typeof(long), "ActivityId", typeof(long),
                "Hours", typeof(decimal), "Description", typeof(string), "Date", typeof(DateTime),
                "CreationDateTime", typeof(DateTime)) { }
        }

        public class TimesheetAttendanceEntryDataTable : Table<TimesheetAttendanceEntryRow>
        {
            public TimesheetAttendanceEntryDataTable() : base("TimesheetAttendanceEntry", b => new TimesheetAttendanceEntryRow(b),
                "TimesheetAttendanceEntryId", typeof(long), "TimesheetId", typeof(long), "StartDateTime", typeof(DateTime),
                "EndDateTime", typeof(DateTime), "CreationDateTime", typeof(DateTime)) { }
        }

        /// <summary>
        /// The key is short, and ids are supplied by the caller through
        /// TimesheetStatusTableAdapter.Insert.
        /// </summary>
        public class TimesheetStatusDataTable : Table<TimesheetStatusRow>
        {
            public TimesheetStatusDataTable() : base("TimesheetStatus", b => new TimesheetStatusRow(b),
                "TimesheetStatusId", typeof(short), "Name", typeof(string)) { }
        }

        /// <summary>
        /// GenderId is byte, matching GenderRow.GenderId and UserRow.GenderId.
        /// </summary>
        public class GenderDataTable : Table<GenderRow>
        {
            public GenderDataTable() : base("Gender", b => new GenderRow(b),
                "GenderId", typeof(byte), "Name", typeof(string)) { }
        }

        public class JobCodeDataTable : Table<JobCodeRow>
        {
            public JobCodeDataTable() : base("JobCode", b => new JobCodeRow(b),
                "JobCodeId", typeof(long), "OrganisationId", typeof(int), "Code", typeof(string), "Name", typeof(string),
                "CreationDateTime", typeof(DateTime), "DisabledDateTime", typeof(DateTime)) { }
            public DataColumn DisabledDateTimeColumn { get { return Columns["DisabledDateTime"]; } }
        }

        /// <summary>
        /// OrganisationId is int, while most other keys are long. JobCodeRow and UserRow read it
        /// with Get&lt;int&gt;.
        /// </summary>
        public class OrganisationDataTable : Table<OrganisationRow>
        {
            public OrganisationDataTable() : base("Organisation", b => new OrganisationRow(b),
                "OrganisationId", typeof(int), "Name", typeof(string),
                "CreationDateTime", typeof(DateTime), "DisabledDateTime", typeof(DateTime)) { }
            public DataColumn DisabledDateTimeColumn { get { return Columns["DisabledDateTime"]; } }
        }

        public class RoleDataTable : Table<RoleRow>
        {
            public RoleDataTable() : base("Role", b => new RoleRow(b),
                "RoleId", typeof(short), "Name", typeof(string)) { }
        }

        /// <summary>
        /// The table is named "User", so the adapters quote it in SQL. The first column, UserId, is
        /// the key used by updates and deletes.
        /// </summary>
        public class UserDataTable : Table<UserRow>
        {
            public UserDataTable() : base("User", b => new UserRow(b),
                "UserId", typeof(long), "EmployeeId", typeof(string), "Email", typeof(string), "GenderId", typeof(byte),
                "RoleId", typeof(short), "Firstname", typeof(string), "Surname", typeof(string), "Password", typeof(string),
                "OrganisationId", typeof(int), "ApproverUserId", typeof(long), "ActivationDateTime", typeof(DateTime),
                "DisabledDateTime", typeof(DateTime), "CreationDateTime", typeof(DateTime)) { }
            public DataColumn ActivationDateTimeColumn { get { return Columns["ActivationDateTime"]; } }
            public DataColumn DisabledDateTimeColumn { get { return Columns["DisabledDateTime"]; } }
        }
        #endregion

        #region Rows
        /// <summary>
        /// Properties without a setter (ids, Code, creation time) are filled by the adapters but
        /// cannot be changed through the row. Since a NULL DisabledDateTime reads as
        /// DateTime.MinValue, IsDisabledDateTimeNull is the way to tell "not disabled" apart.
        /// </summary>
        public class ActivityRow : Row
        {
            internal ActivityRow(DataRowBuilder builder) : base(builder) { }
            public long ActivityId { get { return Get<long>(); } }
            public long JobCodeId { get { return Get<long>(); } }
            public string Code { get { return Get<string>(); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            public DateTime CreationDateTime { get { return Get<DateTime>(); } }
            public DateTime DisabledDateTime { get { return Get<DateTime>(); } set { Set(value); } }
            public bool IsDisabledDateTimeNull() { return IsNull("DisabledDateTime"); }
        }

        /// <summary>
        /// Only the status fields have setters. TimesheetAdapter.Update writes them back by
        /// TimesheetId.
        /// </summary>
        public class TimesheetRow : Row
        {
            internal TimesheetRow(DataRowBuilder builder) : base(builder) { }
            public long TimesheetId { get { return Get<long>(); } }
            public long UserId { get { return Get<long>(); } }
            public short TimesheetStatusId { get { return Get<short>(); } set { Set(value); } }
            public long StatusChangerUserId { get { return Get<long>(); } set { Set(value); } }
            public DateTime WeekEndDate { get { return Get<DateTime>(); } }
            public string StatusChangeDescription { get { return Get<string>(); } set { Set(value); } }
            public DateTime CreationDateTime { get { return Get<DateTime>(); } }
            public DateTime StatusChangeDateTime { get { return Get<DateTime>(); } set { Set(value); } }
            public bool IsStatusChangeDescriptionNull() { return IsNull("StatusChangeDescription"); }
        }

        /// <summary>
        /// There is no Is...Null check here; a NULL Description reads as null through
        /// Get&lt;string&gt;.
        /// </summary>
        public class TimesheetActivityEntryRow : Row
        {
            internal TimesheetActivityEntryRow(DataRowBuilder builder) : base(builder) { }
            public long TimesheetActivityEntryId { get { return Get<long>(); } }
            public long TimesheetId { get { return Get<long>(); } }
            public long ActivityId { get { return Get<long>(); } set { Set(value); } }
            public decimal Hours { get { return Get<decimal>(); } set { Set(value); } }
            public string Description { get { return Get<string>(); } set { Set(value); } }
            public DateTime Date { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime CreationDateTime { get { return Get<DateTime>(); } }
        }

        public class TimesheetAttendanceEntryRow : Row
        {
            internal TimesheetAttendanceEntryRow(DataRowBuilder builder) : base(builder) { }
            public long TimesheetAttendanceEntryId { get { return Get<long>(); } }
            public long TimesheetId { get { return Get<long>(); } }
            public DateTime StartDateTime { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime EndDateTime { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime CreationDateTime { get { return Get<DateTime>(); } }
        }

        public class TimesheetStatusRow : Row
        {
            internal TimesheetStatusRow(DataRowBuilder builder) : base(builder) { }
            public short TimesheetStatusId { get { return Get<short>(); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
        }

        public class GenderRow : Row
        {
            internal GenderRow(DataRowBuilder builder) : base(builder) { }
            public byte GenderId { get { return Get<byte>(); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
        }

        public class JobCodeRow : Row
        {
            internal JobCodeRow(DataRowBuilder builder) : base(builder) { }
            public long JobCodeId { get { return Get<long>(); } }
            public int OrganisationId { get { return Get<int>(); } }
            public string Code { get { return Get<string>(); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            public DateTime CreationDateTime { get { return Get<DateTime>(); } }
            public DateTime DisabledDateTime { get { return Get<DateTime>(); } set { Set(value); } }
            public bool IsDisabledDateTimeNull() { return IsNull("DisabledDateTime"); }
        }

        public class OrganisationRow : Row
        {
            internal OrganisationRow(DataRowBuilder builder) : base(builder) { }
            public int OrganisationId { get { return Get<int>(); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            public DateTime CreationDateTime { get { return Get<DateTime>(); } }
            public DateTime DisabledDateTime { get { return Get<DateTime>(); } set { Set(value); } }
            public bool IsDisabledDateTimeNull() { return IsNull("DisabledDateTime"); }
        }

        public class RoleRow : Row
        {
            internal RoleRow(DataRowBuilder builder) : base(builder) { }
            public short RoleId { get { return Get<short>(); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
        }

        /// <summary>
        /// A NULL OrganisationId or ApproverUserId reads as 0. Callers check IsOrganisationIdNull
        /// or IsApproverUserIdNull before trusting the value.
        /// </summary>
        public class UserRow : Row
        {
            internal UserRow(DataRowBuilder builder) : base(builder) { }
            public long UserId { get { return Get<long>(); } }
            public string EmployeeId { get { return Get<string>(); } set { Set(value); } }
            public string Email { get { return Get<string>(); } set { Set(value); } }
            public byte GenderId { get { return Get<byte>(); } set { Set(value); } }
            public short RoleId { get { return Get<short>(); } set { Set(value); } }
            public string Firstname { get { return Get<string>(); } set { Set(value); } }
            public string Surname { get { return Get<string>(); } set { Set(value); } }
            public string Password { get { return Get<string>(); } set { Set(value); } }
            public int OrganisationId { get { return Get<int>(); } set { Set(value); } }
            public long ApproverUserId { get { return Get<long>(); } set { Set(value); } }
            public DateTime ActivationDateTime { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime DisabledDateTime { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime CreationDateTime { get { return Get<DateTime>(); } }
            public bool IsOrganisationIdNull() { return IsNull("OrganisationId"); }
            public bool IsApproverUserIdNull() { return IsNull("ApproverUserId"); }
            public bool IsActivationDateTimeNull() { return IsNull("ActivationDateTime"); }
            public bool IsDisabledDateTimeNull() { return IsNull("DisabledDateTime"); }
            /// <summary>
            /// These two methods write DBNull directly, because the int and long setters never pass
            /// null to Set.
            /// </summary>
            public void SetOrganisationIdNull() { this["OrganisationId"] = DBNull.Value; }
            public void SetApproverUserIdNull() { this["ApproverUserId"] = DBNull.Value; }
        }
        #endregion

        #region Constructor & table properties
        /// <summary>
        /// Field initializers run before this body, so each table already exists here. Registering
        /// them lets TableAdapter.Update(DataSet) find a table by its name through Tables.
        /// </summary>
        public TimesheetDataSet()
        {
            Tables.AddRange(new DataTable[] { Activity, Timesheet, TimesheetActivityEntry, TimesheetAttendanceEntry,
                TimesheetStatus, Gender, JobCode, Organisation, Role, User });
        }

        /// <summary>
        /// The fields are readonly, so each one always refers to the same instance that the
        /// constructor registered in Tables.
        /// </summary>
        public readonly ActivityDataTable Activity = new ActivityDataTable();
        public readonly TimesheetDataTable Timesheet = new TimesheetDataTable();
        public readonly TimesheetActivityEntryDataTable TimesheetActivityEntry = new TimesheetActivityEntryDataTable();
        public readonly TimesheetAttendanceEntryDataTable TimesheetAttendanceEntry = new TimesheetAttendanceEntryDataTable();
        public readonly TimesheetStatusDataTable TimesheetStatus = new TimesheetStatusDataTable();
        public readonly GenderDataTable Gender = new GenderDataTable();
        public readonly JobCodeDataTable JobCode = new JobCodeDataTable();
        public readonly OrganisationDataTable Organisation = new OrganisationDataTable();
        public readonly RoleDataTable Role = new RoleDataTable();
        public readonly UserDataTable User = new UserDataTable();
        #endregion
    }
}
