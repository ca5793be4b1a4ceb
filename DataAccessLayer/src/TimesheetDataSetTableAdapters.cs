/*
 * Generic access to one typed table at a time. The base adapter reads the table name and column
 * order from a fresh instance of the typed table and builds SQL text around them. Every call
 * creates its own MySqlConnection from the configured connection string and disposes it when done.
 * Reads go through FillWhere, single values through Scalar, and statements through Execute.
 * Optional filters in the concrete adapters take the form "@pN IS NULL OR ...", so a null argument
 * switches that condition off. Update writes changed rows back by key through a MySqlDataAdapter
 * whose parameters are bound to source columns.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;

using MySqlConnector;

using TimesheetDataSet = DataSets.TimesheetDataSet;

namespace DataSets.TimesheetDataSetTableAdapters
{
    /// <summary>
    /// Reads and writes one table of TimesheetDataSet in the MariaDB database named by the
    /// TimesheetConnectionString connection string. SQL values go in as parameters @p0, @p1 ...
    /// in the order given, and null is sent as NULL. In a select the table has the alias t.
    /// </summary>
    public abstract class TableAdapter<TTable> where TTable : DataTable, new()
    {
        private readonly string tableName;
        /// <summary>
        /// The columns keep the typed table's order; columns[0] is the key for ordering, updating
        /// and deleting.
        /// </summary>
        private readonly string[] columns;

        /// <summary>
        /// A throwaway table is built here only to read its schema, which is why TTable needs
        /// new().
        /// </summary>
        protected TableAdapter()
        {
            TTable table = new TTable();
            tableName = table.TableName;
            columns = table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
        }

        private static MySqlCommand Command(string sql, object[] args)
        {
            MySqlCommand command = new MySqlCommand(sql, new MySqlConnection(
                ConfigurationManager.ConnectionStrings["TimesheetConnectionString"].ConnectionString));
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return command;
        }

        /// <summary>
        /// Clears the table, then fills it with "SELECT t.columns FROM table t" followed by tail.
        /// </summary>
        protected int FillWhere(TTable table, string tail, params object[] args)
        {
            // For Role this gives "SELECT t.`RoleId`, t.`Name` FROM `Role` t " + tail. The tail is
            // appended verbatim, so it must start with a JOIN, WHERE or ORDER BY clause and refer
            // to the table as t.
            string sql = "SELECT " + string.Join(", ", columns.Select(c => "t.`" + c + "`"))
                + " FROM `" + tableName + "` t " + tail;
            using (MySqlCommand command = Command(sql, args))
            using (command.Connection)
            {
                // Clearing first stops earlier rows from mixing with the new result. The data
                // adapter opens and closes the still-closed connection itself and returns the
                // number of rows added.
                table.Clear();
                return new MySqlDataAdapter(command).Fill(table);
            }
        }

        protected object Scalar(string sql, params object[] args)
        {
            using (MySqlCommand command = Command(sql, args))
            using (command.Connection)
            {
                // ExecuteScalar needs an open connection, so it is opened here. The result is the
                // first column of the first row, or null when there are no rows.
                command.Connection.Open();
                return command.ExecuteScalar();
            }
        }

        protected int Execute(string sql, params object[] args)
        {
            using (MySqlCommand command = Command(sql, args))
            using (command.Connection)
            {
                command.Connection.Open();
                // Returns the number of rows the statement affected.
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts the values into the given columns and returns LAST_INSERT_ID() (a UInt64).
        /// </summary>
        protected object InsertReturningId(string insertColumns, params object[] args)
        {
            // Organisation's InsertQuery("x") builds "INSERT INTO `Organisation` (Name) VALUES
            // (@p0); SELECT LAST_INSERT_ID();". Both statements run on one connection, so the id
            // comes from this insert. insertColumns must list exactly as many columns as there are
            // args.
            return Scalar("INSERT INTO `" + tableName + "` (" + insertColumns + ") VALUES ("
                + string.Join(", ", args.Select((a, i) => "@p" + i)) + "); SELECT LAST_INSERT_ID();", args);
        }

        public int Fill(TTable table)
        {
            // Fills the whole table, ordered by its key.
            return FillWhere(table, "ORDER BY t.`" + columns[0] + "`");
        }

        /// <summary>
        /// Writes the changed rows back by their key (the first column). Creation times are never
        /// written.
        /// </summary>
        public int Update(TTable table)
        {
            // Every column except the key and CreationDateTime is written. For Activity this gives
            // "UPDATE `Activity` SET `JobCodeId` = @JobCodeId, `Code` = @Code, `Name` = @Name,
            // `DisabledDateTime` = @DisabledDateTime WHERE `ActivityId` = @ActivityId". These
            // parameters are named after columns, so no @pN arguments are passed.
            string[] updated = columns.Skip(1).Where(c => c != "CreationDateTime").ToArray();
            using (MySqlCommand command = Command("UPDATE `" + tableName + "` SET "
                + string.Join(", ", updated.Select(c => "`" + c + "` = @" + c))
                + " WHERE `" + columns[0] + "` = @" + columns[0], new object[0]))
            using (command.Connection)
            {
                // The key is included here for the WHERE clause. SourceColumn makes the adapter
                // copy each row's current value into the parameter before running the command for
                // that row.
                foreach (string column in columns.Where(c => c != "CreationDateTime"))
                    command.Parameters.Add(new MySqlParameter("@" + column, null) { SourceColumn = column });
                // Nothing is read back into the row after each UPDATE.
                command.UpdatedRowSource = UpdateRowSource.None;
                // Only an UpdateCommand is set, so the table may hold only modified or unchanged
                // rows. Added or deleted rows would need an insert or delete command.
                return new MySqlDataAdapter { UpdateCommand = command }.Update(table);
            }
        }

        public int Update(DataSet dataSet)
        {
            // The lookup uses the same table name this adapter read from its own typed table. The
            // cast requires the data set's table of that name to be TTable.
            return Update((TTable)dataSet.Tables[tableName]);
        }

        public int Delete(object id)
        {
            // Deletes by key and returns the affected row count, which is 0 when no row has that
            // id.
            return Execute("DELETE FROM `" + tableName + "` WHERE `" + columns[0] + "` = @p0", id);
        }
    }

    public class ActivityTableAdapter : TableAdapter<TimesheetDataSet.ActivityDataTable>
    {
        /// <summary>
        /// Returns the new ActivityId as LAST_INSERT_ID(); columns not listed are left to the
        /// database.
        /// </summary>
        public object InsertQuery(long jobCodeId, string code, string name)
        {
            return InsertReturningId("JobCodeId, Code, Name", jobCodeId, code, name);
        }

        public int FillByActivityId(TimesheetDataSet.ActivityDataTable table, long activityId)
        {
            return FillWhere(table, "WHERE t.ActivityId = @p0", activityId);
        }

        /// <summary>
        /// enabled: true gives the activities with no disabled time, false the disabled ones.
        /// </summary>
        public int FillByParameters(TimesheetDataSet.ActivityDataTable table, long? jobCodeId, bool? enabled)
        {
            // In MariaDB, (t.DisabledDateTime IS NULL) evaluates to 1 or 0 and is compared with
            // the bool parameter. For example, enabled = false selects the rows that have a
            // disabled time. A null jobCodeId skips the job code filter.
            return FillWhere(table, "WHERE (@p0 IS NULL OR t.JobCodeId = @p0)"
                + " AND (@p1 IS NULL OR (t.DisabledDateTime IS NULL) = @p1) ORDER BY t.ActivityId", jobCodeId, enabled);
        }
    }

    public class TimesheetTableAdapter : TableAdapter<TimesheetDataSet.TimesheetDataTable>
    {
        /// <summary>
        /// The approver and organisation are the owner's; start and end bound the week end date.
        /// </summary>
        private const string Where = "JOIN `User` u ON u.UserId = t.UserId"
            + " WHERE (@p0 IS NULL OR t.UserId = @p0) AND (@p1 IS NULL OR u.ApproverUserId = @p1)"
            + " AND (@p2 IS NULL OR u.OrganisationId = @p2) AND (@p3 IS NULL OR t.TimesheetStatusId = @p3)"
            + " AND (@p4 IS NULL OR t.StatusChangerUserId = @p4)"
            + " AND (@p5 IS NULL OR DATE(t.WeekEndDate) >= DATE(@p5)) AND (@p6 IS NULL OR DATE(t.WeekEndDate) <= DATE(@p6))";

        /// <summary>
        /// The status changer is the owner and the status change time is the insert time.
        /// </summary>
        public object InsertQuery(long userId, short timesheetStatusId, DateTime weekEndDate)
        {
            // userId is sent twice, as @p0 for UserId and @p3 for StatusChangerUserId, so the
            // owner starts out as the status changer.
            return InsertReturningId("UserId, TimesheetStatusId, WeekEndDate, StatusChangerUserId", userId, timesheetStatusId, weekEndDate, userId);
        }

        public int FillByTimesheetId(TimesheetDataSet.TimesheetDataTable table, long timesheetId)
        {
            return FillWhere(table, "WHERE t.TimesheetId = @p0", timesheetId);
        }

        public int FillByUserIdAndWeekEndDate(TimesheetDataSet.TimesheetDataTable table, long userId, DateTime weekEndDate)
        {
            // DATE() drops the time of day on both sides, so any time on the same calendar day
            // matches. If several rows match, the lowest TimesheetId comes first.
            return FillWhere(table, "WHERE t.UserId = @p0 AND DATE(t.WeekEndDate) = DATE(@p1) ORDER BY t.TimesheetId", userId, weekEndDate);
        }

        public int FillByParameters(TimesheetDataSet.TimesheetDataTable table, long maxRecords, long? userId, long? approverUserId,
            int? organisationId, short? timesheetStatusId, long? statusChangerUserId, DateTime? startDateTime, DateTime? endDateTime)
        {
            // The Where clause uses @p0 to @p6 in this argument order, and maxRecords follows as
            // @p7 for LIMIT. The inner JOIN leaves out timesheets with no matching User row. The
            // newest week end comes first.
            return FillWhere(table, Where + " ORDER BY t.WeekEndDate DESC, t.TimesheetId DESC LIMIT @p7", userId, approverUserId, organisationId,
                timesheetStatusId, statusChangerUserId, startDateTime, endDateTime, maxRecords);
        }

        public object GetTimesheetsCount(long? userId, long? approverUserId, int? organisationId, short? timesheetStatusId,
            long? statusChangerUserId, DateTime? startDateTime, DateTime? endDateTime)
        {
            // Uses the same Where and argument order without LIMIT, so the count can exceed the
            // number of rows FillByParameters returns.
            return Scalar("SELECT COUNT(*) FROM `Timesheet` t " + Where, userId, approverUserId, organisationId,
                timesheetStatusId, statusChangerUserId, startDateTime, endDateTime);
        }
    }

    public class TimesheetActivityEntryTableAdapter : TableAdapter<TimesheetDataSet.TimesheetActivityEntryDataTable>
    {
        public object InsertQuery(long timesheetId, long activityId, decimal hours, string description, DateTime date)
        {
            // `Date` is quoted in the column list. Returns the new entry id.
            return InsertReturningId("TimesheetId, ActivityId, Hours, Description, `Date`", timesheetId, activityId, hours, description, date);
        }

        public int FillByTimesheetActivityEntryId(TimesheetDataSet.TimesheetActivityEntryDataTable table, long timesheetActivityEntryId)
        {
            return FillWhere(table, "WHERE t.TimesheetActivityEntryId = @p0", timesheetActivityEntryId);
        }

        /// <summary>
        /// Start and end bound the entry's date, both inclusive, so start = end = a day finds the
        /// entries on that day.
        /// </summary>
        public int FillByParameters(TimesheetDataSet.TimesheetActivityEntryDataTable table, long? timesheetId, long? activityId,
            DateTime? startDateTime, DateTime? endDateTime)
        {
            // DATE() drops the time, so an entry later in the day of endDateTime is still inside
            // the bound.
            return FillWhere(table, "WHERE (@p0 IS NULL OR t.TimesheetId = @p0) AND (@p1 IS NULL OR t.ActivityId = @p1)"
                + " AND (@p2 IS NULL OR DATE(t.`Date`) >= DATE(@p2)) AND (@p3 IS NULL OR DATE(t.`Date`) <= DATE(@p3))"
                + " ORDER BY t.TimesheetActivityEntryId", timesheetId, activityId, startDateTime, endDateTime);
        }

        public int DeleteEntries(long timesheetId)
        {
            // Removes every activity entry of the timesheet and returns how many were removed.
            return Execute("DELETE FROM `TimesheetActivityEntry` WHERE TimesheetId = @p0", timesheetId);
        }
    }

    public class TimesheetAttendanceEntryTableAdapter : TableAdapter<TimesheetDataSet.TimesheetAttendanceEntryDataTable>
    {
        public object InsertQuery(long timesheetId, DateTime startDateTime, DateTime endDateTime)
        {
            return InsertReturningId("TimesheetId, StartDateTime, EndDateTime", timesheetId, startDateTime, endDateTime);
        }

        public int FillByTimesheetAttendanceEntryId(TimesheetDataSet.TimesheetAttendanceEntryDataTable table, long timesheetAttendanceEntryId)
        {
            return FillWhere(table, "WHERE t.TimesheetAttendanceEntryId = @p0", timesheetAttendanceEntryId);
        }

        /// <summary>
        /// Finds the entries that overlap the start to end range; entries that only touch it do
        /// not count.
        /// </summary>
        public int FillByParameters(TimesheetDataSet.TimesheetAttendanceEntryDataTable table, long? timesheetId,
            DateTime? startDateTime, DateTime? endDateTime)
        {
            // Both comparisons are strict. An entry from 9:00 to 10:00 with a range starting at
            // 10:00 fails EndDateTime > 10:00 and is left out.
            return FillWhere(table, "WHERE (@p0 IS NULL OR t.TimesheetId = @p0) AND (@p1 IS NULL OR t.EndDateTime > @p1)"
                + " AND (@p2 IS NULL OR t.StartDateTime < @p2) ORDER BY t.StartDateTime", timesheetId, startDateTime, endDateTime);
        }

        public int DeleteEntries(long timesheetId)
        {
            return Execute("DELETE FROM `TimesheetAttendanceEntry` WHERE TimesheetId = @p0", timesheetId);
        }
    }

    public class TimesheetStatusTableAdapter : TableAdapter<TimesheetDataSet.TimesheetStatusDataTable>
    {
        public int Insert(short timesheetStatusId, string name)
        {
            // The id is given explicitly rather than generated. The result is the affected row
            // count, not an id.
            return Execute("INSERT INTO `TimesheetStatus` (TimesheetStatusId, Name) VALUES (@p0, @p1)", timesheetStatusId, name);
        }

        public int FillByTimesheetStatusId(TimesheetDataSet.TimesheetStatusDataTable table, short timesheetStatusId)
        {
            return FillWhere(table, "WHERE t.TimesheetStatusId = @p0", timesheetStatusId);
        }
    }

    public class GenderTableAdapter : TableAdapter<TimesheetDataSet.GenderDataTable>
    {
        public int Insert(byte genderId, string name)
        {
            // Same pattern as the status insert: explicit id, returns the affected row count.
            return Execute("INSERT INTO `Gender` (GenderId, Name) VALUES (@p0, @p1)", genderId, name);
        }

        public int FillByGenderId(TimesheetDataSet.GenderDataTable table, byte genderId)
        {
            return FillWhere(table, "WHERE t.GenderId = @p0", genderId);
        }
    }

    public class JobCodeTableAdapter : TableAdapter<TimesheetDataSet.JobCodeDataTable>
    {
        public object InsertQuery(int organisationId, string code, string name)
        {
            return InsertReturningId("OrganisationId, Code, Name", organisationId, code, name);
        }

        public int FillByJobCodeId(TimesheetDataSet.JobCodeDataTable table, long jobCodeId)
        {
            return FillWhere(table, "WHERE t.JobCodeId = @p0", jobCodeId);
        }

        public int FillByParameters(TimesheetDataSet.JobCodeDataTable table, int? organisationId, bool? enabled)
        {
            // The enabled filter works as in ActivityTableAdapter.FillByParameters, and a null
            // organisationId skips the organisation filter.
            return FillWhere(table, "WHERE (@p0 IS NULL OR t.OrganisationId = @p0)"
                + " AND (@p1 IS NULL OR (t.DisabledDateTime IS NULL) = @p1) ORDER BY t.JobCodeId", organisationId, enabled);
        }
    }

    public class OrganisationTableAdapter : TableAdapter<TimesheetDataSet.OrganisationDataTable>
    {
        public object InsertQuery(string name)
        {
            // Returns the new OrganisationId from LAST_INSERT_ID().
            return InsertReturningId("Name", name);
        }

        public int FillByOrganisationId(TimesheetDataSet.OrganisationDataTable table, int organisationId)
        {
            return FillWhere(table, "WHERE t.OrganisationId = @p0", organisationId);
        }
    }

    public class RoleTableAdapter : TableAdapter<TimesheetDataSet.RoleDataTable>
    {
        public int Insert(short roleId, string name)
        {
            // Same pattern as the status insert: explicit id, returns the affected row count.
            return Execute("INSERT INTO `Role` (RoleId, Name) VALUES (@p0, @p1)", roleId, name);
        }

        public int FillByRoleId(TimesheetDataSet.RoleDataTable table, short roleId)
        {
            return FillWhere(table, "WHERE t.RoleId = @p0", roleId);
        }
    }

    public class UserTableAdapter : TableAdapter<TimesheetDataSet.UserDataTable>
    {
        /// <summary>
        /// Activated means an activation time, enabled means no disabled time. The user text
        /// matches the user's names, e-mail or employee id, the approver text the approver's.
        /// </summary>
        private const string Where = "LEFT JOIN `User` a ON a.UserId = t.ApproverUserId"
            + " WHERE (@p0 IS NULL OR t.GenderId = @p0) AND (@p1 IS NULL OR t.RoleId = @p1)"
            + " AND (@p2 IS NULL OR t.OrganisationId = @p2) AND (@p3 IS NULL OR t.ApproverUserId = @p3)"
            + " AND (@p4 IS NULL OR (t.ActivationDateTime IS NOT NULL) = @p4) AND (@p5 IS NULL OR (t.DisabledDateTime IS NULL) = @p5)"
            + " AND (@p6 IS NULL OR CONCAT_WS(' ', t.Firstname, t.Surname, t.Email, t.EmployeeId) LIKE CONCAT('%', @p6, '%'))"
            + " AND (@p7 IS NULL OR CONCAT_WS(' ', a.Firstname, a.Surname, a.Email, a.EmployeeId) LIKE CONCAT('%', @p7, '%'))";

        public object InsertQuery(string employeeId, string email, byte genderId, short roleId, string firstname, string surname,
            string password, int? organisationId, long? approverUserId)
        {
            // A null organisationId or approverUserId is stored as NULL.
            return InsertReturningId("EmployeeId, Email, GenderId, RoleId, Firstname, Surname, Password, OrganisationId, ApproverUserId",
                employeeId, email, genderId, roleId, firstname, surname, password, organisationId, approverUserId);
        }

        public int FillByUserId(TimesheetDataSet.UserDataTable table, long userId)
        {
            return FillWhere(table, "WHERE t.UserId = @p0", userId);
        }

        public int FillByEmail(TimesheetDataSet.UserDataTable table, string email)
        {
            // Ordered by UserId, with the lowest id first if several users share the address.
            return FillWhere(table, "WHERE t.Email = @p0 ORDER BY t.UserId", email);
        }

        public int FillByParameters(TimesheetDataSet.UserDataTable table, long maxRecords, byte? genderId, short? roleId, int? organisationId,
            long? approverUserId, bool? activated, bool? enabled, string user, string approver)
        {
            // The arguments fill @p0 to @p7 of Where in order, and maxRecords becomes @p8 for
            // LIMIT. CONCAT_WS skips NULL parts. For a user with no approver the LEFT JOIN gives
            // NULLs, the approver text is compared with an empty string, and any non-empty
            // approver text leaves that user out. % or _ inside the search text act as LIKE
            // wildcards.
            return FillWhere(table, Where + " ORDER BY t.UserId LIMIT @p8", genderId, roleId, organisationId, approverUserId,
                activated, enabled, user, approver, maxRecords);
        }

        public object GetUsersCount(short? genderId, short? roleId, int? organisationId, long? approverUserId, bool? activated,
            bool? enabled, string user, string approver)
        {
            // Uses the same Where and argument order as FillByParameters without LIMIT, giving the
            // total match count.
            return Scalar("SELECT COUNT(*) FROM `User` t " + Where, genderId, roleId, organisationId, approverUserId,
                activated, enabled, user, approver);
        }
    }
}
