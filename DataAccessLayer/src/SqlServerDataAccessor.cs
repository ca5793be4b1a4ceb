/*
 * Maps the timesheet application's business objects to and from a typed dataset, using one table
 * adapter per table for activities, timesheets, timesheet entries, statuses, genders, job codes,
 * organisations, roles and users. Each public method builds its own adapter and, where rows must
 * be read, its own dataset, so no state is shared between calls and they can be made in any order.
 * Inserts return the scalar the adapter's insert query yields, converted to the key type. Updates
 * and enable or disable calls load one row by key, change chosen columns and write the table back.
 * Reads fill a table and pass each row through a private ConvertDataRowTo method into a business
 * collection, and the two user hierarchy methods follow approver links up or down while tracking
 * the ids already seen.
 */
using System;
using System.Collections.Generic;

using Filters = BusinessObjects.Filters;
using Collections = BusinessObjects.Collections;

using TimesheetDataSet = DataSets.TimesheetDataSet;
using TimesheetDataSetTableAdapters = DataSets.TimesheetDataSetTableAdapters;

namespace DataAccessLayer
{
    /// <summary>
    /// Implements IDataAccessor with no fields, so every member works only from its arguments and
    /// the database rows it loads.
    /// </summary>
    class SqlServerDataAccessor : IDataAccessor
    {
        #region Constructor & Destructor
        /// <summary>
        /// Nothing to set up, because each method creates the adapters and datasets it needs and
        /// drops them when it returns.
        /// </summary>
        public SqlServerDataAccessor()
        {
        }

        ~SqlServerDataAccessor()
        {
        }
        #endregion

        #region Public IDataAccessor methods
        /// <summary>
        /// A fixed limit that does not depend on the caller. The filtered queries in this class
        /// take their row limit from the filter or from a count query, not from this value.
        /// </summary>
        public int MaxRecords
        {
            get { return 1000; }
        }

        #region Exception handling
        /// <summary>
        /// Writes the failure to the host's error output; the caller rethrows it.
        /// </summary>
        public void HandleException(Exception ex)
        {
            Console.Error.WriteLine("Data access: " + ex);
        }

        #endregion

        #region Activity methods
        /// <summary>
        /// Runs the activity adapter's insert query with the job code id, code and name. Its scalar
        /// result is converted to long and returned. Convert.ToInt64 turns a null result into 0 and
        /// throws if the result is DBNull.
        /// </summary>
        public long AddActivity(long jobCodeId, string code, string name)
        {
            TimesheetDataSetTableAdapters.ActivityTableAdapter adapter = new TimesheetDataSetTableAdapters.ActivityTableAdapter();
            return Convert.ToInt64(adapter.InsertQuery(jobCodeId, code, name));
        }

        /// <summary>
        /// Loads the stored row by ActivityId and copies only Name onto it, so JobCodeId, Code and
        /// the date columns keep their stored values. If no row has that id, indexing row 0 throws
        /// before anything is written.
        /// </summary>
        public void UpdateActivity(BusinessObjects.Activity activity)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.ActivityTableAdapter adapter = new TimesheetDataSetTableAdapters.ActivityTableAdapter();
            adapter.FillByActivityId(dataSet.Activity, activity.ActivityId);
            dataSet.Activity[0].Name = activity.Name;
            // Update writes only rows whose state changed since the fill, so here it sends just
            // the one edited row.
            adapter.Update(dataSet.Activity);
        }

        /// <summary>
        /// Deletes by key through the adapter's generated delete. An id with no row leaves the
        /// table unchanged.
        /// </summary>
        public void DeleteActivity(long activityId)
        {
            TimesheetDataSetTableAdapters.ActivityTableAdapter adapter = new TimesheetDataSetTableAdapters.ActivityTableAdapter();
            adapter.Delete(activityId);
        }

        /// <summary>
        /// With a filter, both JobCodeId and Enabled are passed to the parameterised fill. With a
        /// null filter, every activity row is loaded. The rows are then mapped in the order the
        /// table holds them.
        /// </summary>
        public Collections.ActivityCollection GetActivities(Filters.ActivityFilter filter)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.ActivityTableAdapter adapter = new TimesheetDataSetTableAdapters.ActivityTableAdapter();
            if (filter != null)
            {
                adapter.FillByParameters(dataSet.Activity, filter.JobCodeId, filter.Enabled);
            }
            else
            {
                adapter.Fill(dataSet.Activity);
            }
            Collections.ActivityCollection collection = new Collections.ActivityCollection();
            foreach (TimesheetDataSet.ActivityRow row in dataSet.Activity.Rows)
            {
                collection.Add(ConvertDataRowToActivity(row));
            }
            return collection;
        }

        /// <summary>
        /// Returns the first row the key lookup loads. If no row matches, indexing row 0 throws.
        /// The as cast yields null for a row of another type, and the mapper would then fail on it.
        /// </summary>
        public BusinessObjects.Activity GetActivity(long activityId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.ActivityTableAdapter adapter = new TimesheetDataSetTableAdapters.ActivityTableAdapter();
            adapter.FillByActivityId(dataSet.Activity, activityId);
            return ConvertDataRowToActivity(dataSet.Activity.Rows[0] as TimesheetDataSet.ActivityRow);
        }

        /// <summary>
        /// Stamps DisabledDateTime with the local clock. Calling it again on a disabled activity
        /// moves the stamp to the new time rather than keeping the first one.
        /// </summary>
        public void DisableActivity(long activityId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.ActivityTableAdapter adapter = new TimesheetDataSetTableAdapters.ActivityTableAdapter();
            adapter.FillByActivityId(dataSet.Activity, activityId);
            dataSet.Activity[0].DisabledDateTime = DateTime.Now;
            adapter.Update(dataSet.Activity);
        }

        /// <summary>
        /// The typed property setter takes only a DateTime, so the column is cleared by writing
        /// DBNull.Value through the column indexer. ConvertDataRowToActivity then reports the
        /// activity as having no disabled time.
        /// </summary>
        public void EnableActivity(long activityId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.ActivityTableAdapter adapter = new TimesheetDataSetTableAdapters.ActivityTableAdapter();
            adapter.FillByActivityId(dataSet.Activity, activityId);
            dataSet.Activity[0][dataSet.Activity.DisabledDateTimeColumn] = DBNull.Value;
            adapter.Update(dataSet.Activity);
        }
        #endregion

        #region Timesheet methods
        /// <summary>
        /// Inserts only the timesheet header row. The scalar the insert query returns is converted
        /// to long and returned as the timesheet id, which the overload below passes to every entry
        /// insert.
        /// </summary>
        public long AddTimesheet(long userId, short timesheetStatusId, DateTime weekEndDate)
        {
            TimesheetDataSetTableAdapters.TimesheetTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetTableAdapter();
            return Convert.ToInt64(adapter.InsertQuery(userId, timesheetStatusId, weekEndDate));
        }

        /// <summary>
        /// Only WeekEndDate is read from the timesheet object. The header is inserted first because
        /// each entry insert needs its id. Attendance entries follow, then activity entries, each
        /// through its own adapter call. If one insert fails, the rows written before it stay in
        /// the database.
        /// </summary>
        public long AddTimesheet(long userId, short timesheetStatusId, BusinessObjects.Timesheet timesheet, Collections.TimesheetAttendanceEntryCollection timesheetAttendanceEntries, Collections.TimesheetActivityEntryCollection timesheetActivityEntries)
        {
            long timesheetId = AddTimesheet(userId, timesheetStatusId, timesheet.WeekEndDate);
            foreach (BusinessObjects.TimesheetAttendanceEntry attendanceEntry in timesheetAttendanceEntries)
            {
                AddTimesheetAttendanceEntry(timesheetId, attendanceEntry.StartDateTime, attendanceEntry.EndDateTime);
            }
            foreach (BusinessObjects.TimesheetActivityEntry activityEntry in timesheetActivityEntries)
            {
                AddTimesheetActivityEntry(timesheetId, activityEntry.ActivityId, activityEntry.Hours, activityEntry.Description, activityEntry.Date);
            }
            return timesheetId;
        }

        /// <summary>
        /// Replaces the timesheet's contents rather than merging them. The status change runs
        /// first, and it throws if the timesheet id has no row, so in that case nothing is deleted.
        /// After that, all existing attendance and activity entries are deleted and the given
        /// collections are inserted fresh. Entry ids therefore change on every update, even for
        /// entries that were not edited.
        /// </summary>
        public long UpdateTimesheet(long userId, short timesheetStatusId, BusinessObjects.Timesheet timesheet, Collections.TimesheetAttendanceEntryCollection timesheetAttendanceEntries, Collections.TimesheetActivityEntryCollection timesheetActivityEntries)
        {
            // Passing null as the description stores a status change with no text. The user passed
            // in is recorded as the status changer, and the change time is set to now.
            ChangeTimesheetStatus(timesheet.TimesheetId, userId, timesheetStatusId, null);
            DeleteTimesheetAttendanceEntries(timesheet.TimesheetId);
            DeleteTimesheetActivityEntries(timesheet.TimesheetId);
            foreach (BusinessObjects.TimesheetAttendanceEntry attendanceEntry in timesheetAttendanceEntries)
            {
                AddTimesheetAttendanceEntry(timesheet.TimesheetId, attendanceEntry.StartDateTime, attendanceEntry.EndDateTime);
            }
            foreach (BusinessObjects.TimesheetActivityEntry activityEntry in timesheetActivityEntries)
            {
                AddTimesheetActivityEntry(timesheet.TimesheetId, activityEntry.ActivityId, activityEntry.Hours, activityEntry.Description, activityEntry.Date);
            }
            return timesheet.TimesheetId;
        }

        /// <summary>
        /// Deletes the header row by key. Entry rows are not touched here.
        /// </summary>
        public void DeleteTimesheet(long timesheetId)
        {
            TimesheetDataSetTableAdapters.TimesheetTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetTableAdapter();
            adapter.Delete(timesheetId);
        }

        /// <summary>
        /// When the filter has no MaxRecords, the count query is run first with the same seven
        /// criteria, and its result becomes the row limit, so every match is returned. For example,
        /// 37 matching timesheets give a limit of 37. A filter with MaxRecords 10 caps the result
        /// at 10 rows without running the count.
        /// </summary>
        public Collections.TimesheetCollection GetTimesheets(Filters.TimesheetFilter filter)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.TimesheetTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetTableAdapter();
            if (filter != null)
            {
                adapter.FillByParameters(dataSet.Timesheet, 
                    filter.MaxRecords.HasValue
                        ? filter.MaxRecords.Value
                        : GetTimesheetsCount(filter),
                    filter.UserId, 
                    filter.ApproverUserId, 
                    filter.OrganisationId, 
                    filter.TimesheetStatusId, 
                    filter.StatusChangerUserId, 
                    filter.StartDateTime, 
                    filter.EndDateTime);
            }
            else
            {
                // A null filter skips both the limit and the criteria and loads every timesheet
                // row.
                adapter.Fill(dataSet.Timesheet);
            }
            Collections.TimesheetCollection collection = new Collections.TimesheetCollection();
            foreach (TimesheetDataSet.TimesheetRow row in dataSet.Timesheet.Rows)
            {
                collection.Add(ConvertDataRowToTimesheet(row));
            }
            return collection;
        }

        /// <summary>
        /// Takes the same seven criteria as the filtered fill in GetTimesheets, in the same order.
        /// This keeps a count used as a row limit equal to the number of rows that fill can return.
        /// </summary>
        public long GetTimesheetsCount(Filters.TimesheetFilter filter)
        {
            TimesheetDataSetTableAdapters.TimesheetTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetTableAdapter();
            object value = null;
            if (filter != null)
            {
                value = adapter.GetTimesheetsCount(
                    filter.UserId,
                    filter.ApproverUserId,
                    filter.OrganisationId,
                    filter.TimesheetStatusId,
                    filter.StatusChangerUserId,
                    filter.StartDateTime,
                    filter.EndDateTime);
            }
            else
            {
                // A null filter sends null for all seven criteria.
                value = adapter.GetTimesheetsCount(null, null, null, null, null, null, null);
            }

            // The query returns its count as an object scalar. Convert.ToInt64 widens it to long,
            // turns null into 0, and throws if the value is DBNull.
            return Convert.ToInt64(value);
        }

        /// <summary>
        /// Returns the first row loaded for the key. If the id has no row, indexing row 0 throws.
        /// </summary>
        public BusinessObjects.Timesheet GetTimesheet(long timesheetId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.TimesheetTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetTableAdapter();
            adapter.FillByTimesheetId(dataSet.Timesheet, timesheetId);
            return ConvertDataRowToTimesheet(dataSet.Timesheet[0]);
        }

        /// <summary>
        /// Looks a timesheet up by its owner and week end date and maps the first row loaded. If
        /// several rows match, only that first one is returned. If none match, indexing row 0
        /// throws.
        /// </summary>
        public BusinessObjects.Timesheet GetTimesheet(long userId, DateTime weekEndDate)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.TimesheetTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetTableAdapter();
            adapter.FillByUserIdAndWeekEndDate(dataSet.Timesheet, userId, weekEndDate);
            return ConvertDataRowToTimesheet(dataSet.Timesheet[0]);
        }

        /// <summary>
        /// Loads the row and overwrites four columns together: the changer, the status, the change
        /// time taken from the local clock, and the description. The previous status details are
        /// replaced, not kept. UpdateTimesheet relies on this method throwing for an unknown id
        /// before it deletes any entries.
        /// </summary>
        public void ChangeTimesheetStatus(long timesheetId, long statusChangerUserId, short timesheetStatusId, string statusChangeDescription)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.TimesheetTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetTableAdapter();
            adapter.FillByTimesheetId(dataSet.Timesheet, timesheetId);
            dataSet.Timesheet[0].StatusChangerUserId = statusChangerUserId;
            dataSet.Timesheet[0].TimesheetStatusId = timesheetStatusId;
            dataSet.Timesheet[0].StatusChangeDateTime = DateTime.Now;
            // A null description here comes back from ConvertDataRowToTimesheet as null, because
            // that mapper checks the column for null before reading it.
            dataSet.Timesheet[0].StatusChangeDescription = statusChangeDescription;
            adapter.Update(dataSet.Timesheet);
        }

        /// <summary>
        /// Inserts one activity entry under the given timesheet. The scalar the insert query
        /// returns is converted to long and returned.
        /// </summary>
        public long AddTimesheetActivityEntry(long timesheetId, long activityId, Decimal hours, string description, DateTime date)
        {
            TimesheetDataSetTableAdapters.TimesheetActivityEntryTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetActivityEntryTableAdapter();
            return Convert.ToInt64(adapter.InsertQuery(timesheetId, activityId, hours, description, date));
        }

        /// <summary>
        /// Copies ActivityId, Date, Hours and Description onto the stored row. TimesheetId is not
        /// copied, so this update cannot move an entry to a different timesheet. If the entry id
        /// has no row, indexing row 0 throws.
        /// </summary>
        public void UpdateTimesheetActivityEntry(BusinessObjects.TimesheetActivityEntry timesheetActivityEntry)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.TimesheetActivityEntryTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetActivityEntryTableAdapter();
            adapter.FillByTimesheetActivityEntryId(dataSet.TimesheetActivityEntry, timesheetActivityEntry.TimesheetActivityEntryId);
            dataSet.TimesheetActivityEntry[0].ActivityId = timesheetActivityEntry.ActivityId;
            dataSet.TimesheetActivityEntry[0].Date = timesheetActivityEntry.Date;
            dataSet.TimesheetActivityEntry[0].Hours = timesheetActivityEntry.Hours;
            dataSet.TimesheetActivityEntry[0].Description = timesheetActivityEntry.Description;
            adapter.Update(dataSet.TimesheetActivityEntry);
        }

        /// <summary>
        /// Deletes one entry by its own key.
        /// </summary>
        public void DeleteTimesheetActivityEntry(long timesheetActivityEntryId)
        {
            TimesheetDataSetTableAdapters.TimesheetActivityEntryTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetActivityEntryTableAdapter();
            adapter.Delete(timesheetActivityEntryId);
        }

        /// <summary>
        /// Removes every activity entry that belongs to the timesheet. UpdateTimesheet calls it
        /// before inserting the new set.
        /// </summary>
        public void DeleteTimesheetActivityEntries(long timesheetId)
        {
            TimesheetDataSetTableAdapters.TimesheetActivityEntryTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetActivityEntryTableAdapter();
            adapter.DeleteEntries(timesheetId);
        }

        /// <summary>
        /// With a filter, the timesheet id, the activity id and the date range are passed to the
        /// parameterised fill. A null filter loads all activity entries from every timesheet.
        /// </summary>
        public BusinessObjects.Collections.TimesheetActivityEntryCollection GetTimesheetActivityEntries(BusinessObjects.Filters.TimesheetActivityEntryFilter filter)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.TimesheetActivityEntryTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetActivityEntryTableAdapter();
            if (filter != null)
            {
                adapter.FillByParameters(dataSet.TimesheetActivityEntry, filter.TimesheetId, filter.ActivityId, filter.StartDateTime, filter.EndDateTime);
            }
            else
            {
                adapter.Fill(dataSet.TimesheetActivityEntry);
            }
            Collections.TimesheetActivityEntryCollection collection = new Collections.TimesheetActivityEntryCollection();
            foreach (TimesheetDataSet.TimesheetActivityEntryRow row in dataSet.TimesheetActivityEntry.Rows)
            {
                collection.Add(ConvertDataRowToTimesheetActivityEntry(row));
            }
            return collection;
        }

        /// <summary>
        /// Inserts one attendance span under the timesheet. The start and end times are passed
        /// through as given, with no ordering check in this method.
        /// </summary>
        public long AddTimesheetAttendanceEntry(long timesheetId, DateTime startDateTime, DateTime endDateTime)
        {
            TimesheetDataSetTableAdapters.TimesheetAttendanceEntryTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetAttendanceEntryTableAdapter();
            return Convert.ToInt64(adapter.InsertQuery(timesheetId, startDateTime, endDateTime));
        }

        /// <summary>
        /// Only StartDateTime and EndDateTime are copied onto the stored row, so the entry stays on
        /// its original timesheet. If the id has no row, indexing row 0 throws.
        /// </summary>
        public void UpdateTimesheetAttendanceEntry(BusinessObjects.TimesheetAttendanceEntry timesheetAttendanceEntry)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.TimesheetAttendanceEntryTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetAttendanceEntryTableAdapter();
            adapter.FillByTimesheetAttendanceEntryId(dataSet.TimesheetAttendanceEntry, timesheetAttendanceEntry.TimesheetAttendanceEntryId);
            dataSet.TimesheetAttendanceEntry[0].StartDateTime = timesheetAttendanceEntry.StartDateTime;
            dataSet.TimesheetAttendanceEntry[0].EndDateTime = timesheetAttendanceEntry.EndDateTime;
            adapter.Update(dataSet.TimesheetAttendanceEntry);
        }

        public void DeleteTimesheetAttendanceEntry(long timesheetAttendanceEntryId)
        {
            TimesheetDataSetTableAdapters.TimesheetAttendanceEntryTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetAttendanceEntryTableAdapter();
            adapter.Delete(timesheetAttendanceEntryId);
        }

        /// <summary>
        /// Removes every attendance entry of the timesheet, in the same way as
        /// DeleteTimesheetActivityEntries does for activity entries.
        /// </summary>
        public void DeleteTimesheetAttendanceEntries(long timesheetId)
        {
            TimesheetDataSetTableAdapters.TimesheetAttendanceEntryTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetAttendanceEntryTableAdapter();
            adapter.DeleteEntries(timesheetId);
        }

        /// <summary>
        /// A filter narrows the rows by timesheet and date range. A null filter loads every
        /// attendance row.
        /// </summary>
        public BusinessObjects.Collections.TimesheetAttendanceEntryCollection GetTimesheetAttendanceEntries(BusinessObjects.Filters.TimesheetAttendanceEntryFilter filter)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.TimesheetAttendanceEntryTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetAttendanceEntryTableAdapter();
            if (filter != null)
            {
                adapter.FillByParameters(dataSet.TimesheetAttendanceEntry, filter.TimesheetId, filter.StartDateTime, filter.EndDateTime);
            }
            else
            {
                adapter.Fill(dataSet.TimesheetAttendanceEntry);
            }
            Collections.TimesheetAttendanceEntryCollection collection = new Collections.TimesheetAttendanceEntryCollection();
            foreach (TimesheetDataSet.TimesheetAttendanceEntryRow row in dataSet.TimesheetAttendanceEntry.Rows)
            {
                collection.Add(ConvertDataRowToTimesheetAttendanceEntry(row));
            }
            return collection;
        }
        #endregion

        #region TimesheetStatus methods
        /// <summary>
        /// Status keys are chosen by the caller, not generated by the database. So this uses the
        /// plain generated Insert and returns the same id it was given. Inserting an id that
        /// already exists fails at the database.
        /// </summary>
        public short AddTimesheetStatus(short timesheetStatusId, string name)
        {
            TimesheetDataSetTableAdapters.TimesheetStatusTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetStatusTableAdapter();
            adapter.Insert(timesheetStatusId, name);
            return timesheetStatusId;
        }

        /// <summary>
        /// Only Name is copied, so the key stays as it is. If the id has no row, indexing row 0
        /// throws.
        /// </summary>
        public void UpdateTimesheetStatus(BusinessObjects.TimesheetStatus timesheetStatus)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.TimesheetStatusTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetStatusTableAdapter();
            adapter.FillByTimesheetStatusId(dataSet.TimesheetStatus, timesheetStatus.TimesheetStatusId);
            dataSet.TimesheetStatus[0].Name = timesheetStatus.Name;
            adapter.Update(dataSet.TimesheetStatus);
        }

        public void DeleteTimesheetStatus(short timesheetStatusId)
        {
            TimesheetDataSetTableAdapters.TimesheetStatusTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetStatusTableAdapter();
            adapter.Delete(timesheetStatusId);
        }

        /// <summary>
        /// Loads every status row through the unparameterised fill and maps each one in table
        /// order.
        /// </summary>
        public BusinessObjects.Collections.TimesheetStatusCollection GetTimesheetStatuses(BusinessObjects.Filters.TimesheetStatusFilter filter)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.TimesheetStatusTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetStatusTableAdapter();
            adapter.Fill(dataSet.TimesheetStatus);
            Collections.TimesheetStatusCollection collection = new Collections.TimesheetStatusCollection();
            foreach (TimesheetDataSet.TimesheetStatusRow row in dataSet.TimesheetStatus.Rows)
            {
                collection.Add(ConvertDataRowToTimesheetStatus(row));
            }
            return collection;
        }

        /// <summary>
        /// Returns the first row the key lookup loads, and indexing row 0 throws when there is
        /// none.
        /// </summary>
        public BusinessObjects.TimesheetStatus GetTimesheetStatus(short timesheetStatusId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.TimesheetStatusTableAdapter adapter = new TimesheetDataSetTableAdapters.TimesheetStatusTableAdapter();
            adapter.FillByTimesheetStatusId(dataSet.TimesheetStatus, timesheetStatusId);
            return ConvertDataRowToTimesheetStatus(dataSet.TimesheetStatus.Rows[0] as TimesheetDataSet.TimesheetStatusRow);
        }
        #endregion

        #region Gender methods
        /// <summary>
        /// Gender keys are also supplied by the caller. The returned value is the argument itself,
        /// not anything read back from the database.
        /// </summary>
        public byte AddGender(byte genderId, string name)
        {
            TimesheetDataSetTableAdapters.GenderTableAdapter adapter = new TimesheetDataSetTableAdapters.GenderTableAdapter();
            adapter.Insert(genderId, name);
            return genderId;
        }

        /// <summary>
        /// Loads the row by GenderId and copies only Name onto it before writing it back.
        /// </summary>
        public void UpdateGender(BusinessObjects.Gender gender)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.GenderTableAdapter adapter = new TimesheetDataSetTableAdapters.GenderTableAdapter();
            adapter.FillByGenderId(dataSet.Gender, gender.GenderId);
            dataSet.Gender[0].Name = gender.Name;
            adapter.Update(dataSet.Gender);
        }

        public void DeleteGender(byte genderId)
        {
            TimesheetDataSetTableAdapters.GenderTableAdapter adapter = new TimesheetDataSetTableAdapters.GenderTableAdapter();
            adapter.Delete(genderId);
        }

        /// <summary>
        /// Returns the first row the key lookup loads. If no gender has that id, indexing row 0
        /// throws.
        /// </summary>
        public BusinessObjects.Gender GetGender(byte genderId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.GenderTableAdapter adapter = new TimesheetDataSetTableAdapters.GenderTableAdapter();
            adapter.FillByGenderId(dataSet.Gender, genderId);
            return ConvertDataRowToGender(dataSet.Gender.Rows[0] as TimesheetDataSet.GenderRow);
        }

        /// <summary>
        /// Fills the whole gender table and maps each row in table order.
        /// </summary>
        public BusinessObjects.Collections.GenderCollection GetGenders(BusinessObjects.Filters.GenderFilter filter)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.GenderTableAdapter adapter = new TimesheetDataSetTableAdapters.GenderTableAdapter();
            adapter.Fill(dataSet.Gender);
            Collections.GenderCollection collection = new Collections.GenderCollection();
            foreach (TimesheetDataSet.GenderRow row in dataSet.Gender.Rows)
            {
                collection.Add(ConvertDataRowToGender(row));
            }

            return collection;
        }
        #endregion

        #region JobCode methods
        /// <summary>
        /// The insert query takes the organisation id first and then code and name, which is a
        /// different order from this method's parameters. Keep that order if either signature
        /// changes. The scalar it returns becomes the new job code id.
        /// </summary>
        public long AddJobCode(string code, string name, int organisationId)
        {
            TimesheetDataSetTableAdapters.JobCodeTableAdapter adapter = new TimesheetDataSetTableAdapters.JobCodeTableAdapter();
            return Convert.ToInt64(adapter.InsertQuery(organisationId, code, name));
        }

        /// <summary>
        /// Only Name is copied. Code and OrganisationId keep their stored values.
        /// </summary>
        public void UpdateJobCode(BusinessObjects.JobCode jobCode)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.JobCodeTableAdapter adapter = new TimesheetDataSetTableAdapters.JobCodeTableAdapter();
            adapter.FillByJobCodeId(dataSet.JobCode, jobCode.JobCodeId);
            dataSet.JobCode[0].Name = jobCode.Name;
            adapter.Update(dataSet.JobCode);
        }

        public void DeleteJobCode(long jobCodeId)
        {
            TimesheetDataSetTableAdapters.JobCodeTableAdapter adapter = new TimesheetDataSetTableAdapters.JobCodeTableAdapter();
            adapter.Delete(jobCodeId);
        }

        /// <summary>
        /// With a filter, both OrganisationId and Enabled go to the parameterised fill. A null
        /// filter loads every job code.
        /// </summary>
        public Collections.JobCodeCollection GetJobCodes(Filters.JobCodeFilter filter)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.JobCodeTableAdapter adapter = new TimesheetDataSetTableAdapters.JobCodeTableAdapter();
            if (filter != null)
            {
                adapter.FillByParameters(dataSet.JobCode, filter.OrganisationId, filter.Enabled);
            }
            else
            {
                adapter.Fill(dataSet.JobCode);
            }
            Collections.JobCodeCollection collection = new Collections.JobCodeCollection();
            foreach (TimesheetDataSet.JobCodeRow row in dataSet.JobCode.Rows)
            {
                collection.Add(ConvertDataRowToJobCode(row));
            }
            return collection;
        }

        /// <summary>
        /// Stamps DisabledDateTime with the local clock. A second call replaces the earlier stamp.
        /// </summary>
        public void DisableJobCode(long jobCodeId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.JobCodeTableAdapter adapter = new TimesheetDataSetTableAdapters.JobCodeTableAdapter();
            adapter.FillByJobCodeId(dataSet.JobCode, jobCodeId);
            dataSet.JobCode[0].DisabledDateTime = DateTime.Now;
            adapter.Update(dataSet.JobCode);
        }

        /// <summary>
        /// Clears DisabledDateTime through the column indexer with DBNull.Value.
        /// ConvertDataRowToJobCode then maps it to a null disabled time.
        /// </summary>
        public void EnableJobCode(long jobCodeId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.JobCodeTableAdapter adapter = new TimesheetDataSetTableAdapters.JobCodeTableAdapter();
            adapter.FillByJobCodeId(dataSet.JobCode, jobCodeId);
            dataSet.JobCode[0][dataSet.JobCode.DisabledDateTimeColumn] = DBNull.Value;
            adapter.Update(dataSet.JobCode);
        }

        /// <summary>
        /// Returns the first row loaded for the key. If there is none, indexing row 0 throws.
        /// </summary>
        public BusinessObjects.JobCode GetJobCode(long jobCodeId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.JobCodeTableAdapter adapter = new TimesheetDataSetTableAdapters.JobCodeTableAdapter();
            adapter.FillByJobCodeId(dataSet.JobCode, jobCodeId);
            return ConvertDataRowToJobCode(dataSet.JobCode.Rows[0] as TimesheetDataSet.JobCodeRow);
        }
        #endregion

        #region Organisation methods
        /// <summary>
        /// Organisation keys are int, so the insert query's scalar is converted with ToInt32 rather
        /// than ToInt64.
        /// </summary>
        public int AddOrganisation(string name)
        {
            TimesheetDataSetTableAdapters.OrganisationTableAdapter adapter = new TimesheetDataSetTableAdapters.OrganisationTableAdapter();
            return Convert.ToInt32(adapter.InsertQuery(name));
        }

        /// <summary>
        /// Copies only Name onto the loaded row, and indexing row 0 throws for an unknown id.
        /// </summary>
        public void UpdateOrganisation(BusinessObjects.Organisation organisation)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.OrganisationTableAdapter adapter = new TimesheetDataSetTableAdapters.OrganisationTableAdapter();
            adapter.FillByOrganisationId(dataSet.Organisation, organisation.OrganisationId);
            dataSet.Organisation[0].Name = organisation.Name;
            adapter.Update(dataSet.Organisation);
        }

        public void DeleteOrganisation(int organisationId)
        {
            TimesheetDataSetTableAdapters.OrganisationTableAdapter adapter = new TimesheetDataSetTableAdapters.OrganisationTableAdapter();
            adapter.Delete(organisationId);
        }

        /// <summary>
        /// Fills every organisation row and maps each one in table order.
        /// </summary>
        public BusinessObjects.Collections.OrganisationCollection GetOrganisations(BusinessObjects.Filters.OrganisationFilter filter)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.OrganisationTableAdapter adapter = new TimesheetDataSetTableAdapters.OrganisationTableAdapter();
            adapter.Fill(dataSet.Organisation);
            Collections.OrganisationCollection collection = new Collections.OrganisationCollection();
            foreach (TimesheetDataSet.OrganisationRow row in dataSet.Organisation.Rows)
            {
                collection.Add(ConvertDataRowToOrganisation(row));
            }

            return collection;
        }

        /// <summary>
        /// Returns the first row loaded for the key, and indexing row 0 throws when the id has no
        /// row.
        /// </summary>
        public BusinessObjects.Organisation GetOrganisation(int organisationId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.OrganisationTableAdapter adapter = new TimesheetDataSetTableAdapters.OrganisationTableAdapter();
            adapter.FillByOrganisationId(dataSet.Organisation, organisationId);
            return ConvertDataRowToOrganisation(dataSet.Organisation.Rows[0] as TimesheetDataSet.OrganisationRow);
        }

        /// <summary>
        /// Stamps DisabledDateTime with the local time. Repeat calls move the stamp forward.
        /// </summary>
        public void DisableOrganisation(int organisationId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.OrganisationTableAdapter adapter = new TimesheetDataSetTableAdapters.OrganisationTableAdapter();
            adapter.FillByOrganisationId(dataSet.Organisation, organisationId);
            dataSet.Organisation[0].DisabledDateTime = DateTime.Now;
            adapter.Update(dataSet.Organisation);
        }

        /// <summary>
        /// Clears DisabledDateTime by writing DBNull.Value through the column indexer, which the
        /// typed setter cannot accept.
        /// </summary>
        public void EnableOrganisation(int organisationId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.OrganisationTableAdapter adapter = new TimesheetDataSetTableAdapters.OrganisationTableAdapter();
            adapter.FillByOrganisationId(dataSet.Organisation, organisationId);
            dataSet.Organisation[0][dataSet.Organisation.DisabledDateTimeColumn] = DBNull.Value;
            adapter.Update(dataSet.Organisation);
        }
        #endregion

        #region Role methods
        /// <summary>
        /// Role keys come from the caller. The generated Insert is used, and the given id is
        /// returned unchanged.
        /// </summary>
        public short AddRole(short roleId, string name)
        {
            TimesheetDataSetTableAdapters.RoleTableAdapter adapter = new TimesheetDataSetTableAdapters.RoleTableAdapter();
            adapter.Insert(roleId, name);
            return roleId;
        }

        /// <summary>
        /// Only Name is copied onto the loaded role row.
        /// </summary>
        public void UpdateRole(BusinessObjects.Role role)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.RoleTableAdapter adapter = new TimesheetDataSetTableAdapters.RoleTableAdapter();
            adapter.FillByRoleId(dataSet.Role, role.RoleId);
            dataSet.Role[0].Name = role.Name;
            adapter.Update(dataSet.Role);
        }

        public void DeleteRole(short roleId)
        {
            TimesheetDataSetTableAdapters.RoleTableAdapter adapter = new TimesheetDataSetTableAdapters.RoleTableAdapter();
            adapter.Delete(roleId);
        }

        /// <summary>
        /// Indexes the typed table directly, which throws when the lookup loads no row.
        /// </summary>
        public BusinessObjects.Role GetRole(short roleId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.RoleTableAdapter adapter = new TimesheetDataSetTableAdapters.RoleTableAdapter();
            adapter.FillByRoleId(dataSet.Role, roleId);
            return ConvertDataRowToRole(dataSet.Role[0]);
        }

        /// <summary>
        /// Fills every role row and maps each one in table order.
        /// </summary>
        public BusinessObjects.Collections.RoleCollection GetRoles(BusinessObjects.Filters.RoleFilter filter)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.RoleTableAdapter adapter = new TimesheetDataSetTableAdapters.RoleTableAdapter();
            adapter.Fill(dataSet.Role);
            Collections.RoleCollection collection = new Collections.RoleCollection();
            foreach (TimesheetDataSet.RoleRow row in dataSet.Role.Rows)
            {
                collection.Add(ConvertDataRowToRole(row));
            }

            return collection;
        }
        #endregion

        #region User methods
        /// <summary>
        /// The insert query takes email second and gender third, which is a different order from
        /// this method's parameters. Both nullable ids are passed through as they are. The scalar
        /// it returns becomes the new user id.
        /// </summary>
        public long AddUser(string employeeId, byte genderId, short roleId, string firstname, string surname, string email, string password, int? organisationId, long? approverUserId)
        {
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            return Convert.ToInt64(adapter.InsertQuery(employeeId, email, genderId, roleId, firstname, surname, password, organisationId, approverUserId));
        }

        /// <summary>
        /// Copies the profile columns onto the stored row. Password, ActivationDateTime and
        /// DisabledDateTime are left alone because each has its own method below. If the user id
        /// has no row, indexing row 0 throws.
        /// </summary>
        public void UpdateUser(BusinessObjects.User user)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            adapter.FillByUserId(dataSet.User, user.UserId);
            dataSet.User[0].EmployeeId = user.EmployeeId;
            // The typed setter takes a plain long, so a missing approver is written with
            // SetApproverUserIdNull instead.
            if (user.ApproverUserId.HasValue)
                dataSet.User[0].ApproverUserId = user.ApproverUserId.Value;
            else
                dataSet.User[0].SetApproverUserIdNull();
            dataSet.User[0].Email = user.Email;
            dataSet.User[0].Firstname = user.Firstname;
            dataSet.User[0].GenderId = user.GenderId;
            // A missing organisation is cleared in the same way with SetOrganisationIdNull,
            // because the typed setter takes a plain int.
            if (user.OrganisationId.HasValue)
                dataSet.User[0].OrganisationId = user.OrganisationId.Value;
            else
                dataSet.User[0].SetOrganisationIdNull();
            dataSet.User[0].RoleId = user.RoleId;
            dataSet.User[0].Surname = user.Surname;
            adapter.Update(dataSet.User);
        }

        /// <summary>
        /// Deletes the user row by key.
        /// </summary>
        public void DeleteUser(long userId)
        {
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            adapter.Delete(userId);
        }

        /// <summary>
        /// Returns the first row the key lookup loads, and indexing row 0 throws when the id has no
        /// row.
        /// </summary>
        public BusinessObjects.User GetUser(long userId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            adapter.FillByUserId(dataSet.User, userId);
            return ConvertDataRowToUser(dataSet.User.Rows[0] as TimesheetDataSet.UserRow);
        }

        /// <summary>
        /// Looks the user up by email and maps the first row loaded. If more than one row shares
        /// the email, only the first is returned. If none does, indexing row 0 throws.
        /// </summary>
        public BusinessObjects.User GetUser(string email)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            adapter.FillByEmail(dataSet.User, email);
            return ConvertDataRowToUser(dataSet.User.Rows[0] as TimesheetDataSet.UserRow);
        }

        /// <summary>
        /// A filter without MaxRecords first runs GetUsersCount with the same criteria and uses the
        /// count as the row limit. For example, 120 matching users give a limit of 120, so no match
        /// is cut off.
        /// </summary>
        public Collections.UserCollection GetUsers(Filters.UserFilter filter)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            if (filter != null)
            {
                adapter.FillByParameters(
                    dataSet.User,
                    filter.MaxRecords.HasValue
                        ? filter.MaxRecords.Value
                        : GetUsersCount(filter),
                    filter.GenderId,
                    filter.RoleId,
                    filter.OrganisationId,
                    filter.ApproverUserId,
                    filter.Activated,
                    filter.Enabled,
                    string.IsNullOrEmpty(filter.User) 
                        ? null 
                        : filter.User,
                    string.IsNullOrEmpty(filter.Approver) 
                        ? null 
                        : filter.Approver);
            }
            else
            {
                // A null filter bypasses the limit and every criterion and loads the whole user
                // table.
                adapter.Fill(dataSet.User);
            }
            Collections.UserCollection collection = new Collections.UserCollection();
            foreach (TimesheetDataSet.UserRow row in dataSet.User.Rows)
            {
                collection.Add(ConvertDataRowToUser(row));
            }

            return collection;
        }

        /// <summary>
        /// Passes the eight criteria in the same order, and with the same empty-to-null handling,
        /// as the filtered fill in GetUsers, so that the count matches what that fill can return.
        /// </summary>
        public long GetUsersCount(Filters.UserFilter filter)
        {
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();

            object value = null;
            if (filter != null)
            {
                value = adapter.GetUsersCount(
                    filter.GenderId,
                    filter.RoleId, 
                    filter.OrganisationId, 
                    filter.ApproverUserId,
                    filter.Activated,
                    filter.Enabled,
                    string.IsNullOrEmpty(filter.User) 
                        ? null 
                        : filter.User,
                    string.IsNullOrEmpty(filter.Approver) 
                        ? null 
                        : filter.Approver);
            } 
            else
            {
                // A null filter sends null for all eight criteria. GetUsersCount does not take a
                // null filter on the hierarchy path, which passes a new UserFilter instead.
                value = adapter.GetUsersCount(null, null, null, null, null, null, null, null);
            }

            // The count query returns an object scalar, which is widened to long here. Null
            // becomes 0 and DBNull throws.
            return Convert.ToInt64(value);
        }

        /// <summary>
        /// Stamps DisabledDateTime with the local clock and writes the change back.
        /// </summary>
        public void DisableUser(long userId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            adapter.FillByUserId(dataSet.User, userId);
            dataSet.User[0].DisabledDateTime = DateTime.Now;
            // The whole dataset is passed to Update. The user adapter writes the User table from
            // it, which is the only table this method filled.
            adapter.Update(dataSet);
        }

        /// <summary>
        /// Clears DisabledDateTime through the column indexer with DBNull.Value.
        /// ConvertDataRowToUser then returns a null disabled time.
        /// </summary>
        public void EnableUser(long userId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            adapter.FillByUserId(dataSet.User, userId);
            dataSet.User[0][dataSet.User.DisabledDateTimeColumn] = DBNull.Value;
            adapter.Update(dataSet);
        }

        /// <summary>
        /// Records activation as the current local time. Calling it again replaces the earlier
        /// activation time.
        /// </summary>
        public void ActivateUser(long userId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            adapter.FillByUserId(dataSet.User, userId);
            dataSet.User[0].ActivationDateTime = DateTime.Now;
            adapter.Update(dataSet);
        }

        public void DeactivateUser(long userId)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            adapter.FillByUserId(dataSet.User, userId);
            // Deactivation is stored as a null ActivationDateTime, which ConvertDataRowToUser maps
            // to a null activation time.
            dataSet.User[0][dataSet.User.ActivationDateTimeColumn] = DBNull.Value;
            adapter.Update(dataSet);
        }

        /// <summary>
        /// Replaces only the Password column, with the value exactly as given. No other column
        /// changes.
        /// </summary>
        public void SetUserPassword(long userId, string password)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            adapter.FillByUserId(dataSet.User, userId);
            dataSet.User[0].Password = password;
            adapter.Update(dataSet);
        }

        /// <summary>
        /// Follows ApproverUserId links upward from the given user. The dictionary is keyed by user
        /// id and serves two purposes: it collects the users found, and the ContainsKey check stops
        /// the walk when a chain loops. For example, if A is approved by B and B by C, and C has no
        /// approver, then inclusive gives A, B and C, and exclusive gives B and C. With A and B
        /// approving each other and inclusive set, the walk adds A and B and stops when A comes
        /// back.
        /// </summary>
        public Collections.UserCollection GetUserHierachyAboveUser(long userId, bool inclusive)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            adapter.FillByUserId(dataSet.User, userId);
            Dictionary<long, BusinessObjects.User> dictionary = new Dictionary<long, BusinessObjects.User>();
            BusinessObjects.User user = ConvertDataRowToUser(dataSet.User.Rows[0] as TimesheetDataSet.UserRow);
            if (inclusive)
                dictionary.Add(user.UserId, user);
            while (user.ApproverUserId.HasValue)
            {
                // The same table is filled on each step and then row 0 is read, so this step
                // relies on each fill replacing the row loaded before it. If an approver id has no
                // row, indexing row 0 throws.
                adapter.FillByUserId(dataSet.User, user.ApproverUserId.Value);
                user = ConvertDataRowToUser(dataSet.User.Rows[0] as TimesheetDataSet.UserRow);
                if (dictionary.ContainsKey(user.UserId))
                {
                    break;
                }
                dictionary.Add(user.UserId, user);
            }
            Collections.UserCollection collection = new Collections.UserCollection();
            // The result is built from the dictionary's values, so each user appears at most once.
            collection.AddRange(dictionary.Values);
            return collection;
        }

        /// <summary>
        /// Loads the starting user, adds it first when inclusive is set, and then appends everyone
        /// below it from the private overload.
        /// </summary>
        public Collections.UserCollection GetUserHierachyBelowUser(long userId, bool inclusive)
        {
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            adapter.FillByUserId(dataSet.User, userId);
            Collections.UserCollection collection = new Collections.UserCollection();
            BusinessObjects.User user = ConvertDataRowToUser(dataSet.User.Rows[0] as TimesheetDataSet.UserRow);
            if (inclusive)
            {
                collection.Add(user);
            }
            collection.AddRange(GetUserHierachyBelowUser(user));
            return collection;
        }
        #endregion
        #endregion

        #region Private methods
        #region Mappings
        /// <summary>
        /// Typed row getters throw on a DBNull column, so the nullable DisabledDateTime is checked
        /// with IsDisabledDateTimeNull and mapped to a null DateTime. The other columns are read
        /// directly.
        /// </summary>
        private BusinessObjects.Activity ConvertDataRowToActivity(TimesheetDataSet.ActivityRow row)
        {
            return new BusinessObjects.Activity(
                row.ActivityId
                , row.JobCodeId
                , row.Code
                , row.CreationDateTime
                , row.IsDisabledDateTimeNull() ? (DateTime?) null : row.DisabledDateTime
                , row.Name);
        }

        /// <summary>
        /// StatusChangeDescription is the only column here checked for null before it is read.
        /// StatusChangerUserId and StatusChangeDateTime are read directly.
        /// </summary>
        private BusinessObjects.Timesheet ConvertDataRowToTimesheet(TimesheetDataSet.TimesheetRow row)
        {
            return new BusinessObjects.Timesheet(
                row.TimesheetId,
                row.UserId,
                row.TimesheetStatusId,
                row.StatusChangerUserId,
                row.WeekEndDate,
                row.IsStatusChangeDescriptionNull() ? null : row.StatusChangeDescription,
                row.CreationDateTime,
                row.StatusChangeDateTime);
        }

        /// <summary>
        /// Every column is read straight from the typed row, including Description, with no null
        /// check.
        /// </summary>
        private BusinessObjects.TimesheetActivityEntry ConvertDataRowToTimesheetActivityEntry(TimesheetDataSet.TimesheetActivityEntryRow row)
        {
            return new BusinessObjects.TimesheetActivityEntry(
                row.TimesheetActivityEntryId,
                row.TimesheetId,
                row.ActivityId,
                row.Hours,
                row.Description,
                row.Date,
                row.CreationDateTime);
        }

        /// <summary>
        /// Maps the attendance span and its creation time straight from the row.
        /// </summary>
        private BusinessObjects.TimesheetAttendanceEntry ConvertDataRowToTimesheetAttendanceEntry(TimesheetDataSet.TimesheetAttendanceEntryRow row)
        {
            return new BusinessObjects.TimesheetAttendanceEntry(
                row.TimesheetAttendanceEntryId,
                row.TimesheetId,
                row.StartDateTime,
                row.EndDateTime,
                row.CreationDateTime);
        }

        /// <summary>
        /// Copies the status key and name.
        /// </summary>
        private BusinessObjects.TimesheetStatus ConvertDataRowToTimesheetStatus(TimesheetDataSet.TimesheetStatusRow row)
        {
            return new BusinessObjects.TimesheetStatus(
                row.TimesheetStatusId,
                row.Name);
        }

        /// <summary>
        /// Copies the gender key and name.
        /// </summary>
        private BusinessObjects.Gender ConvertDataRowToGender(TimesheetDataSet.GenderRow row)
        {
            return new BusinessObjects.Gender(
                row.GenderId,
                row.Name);
        }

        /// <summary>
        /// Only DisabledDateTime can be null here, and it is checked before the typed getter reads
        /// it.
        /// </summary>
        private BusinessObjects.JobCode ConvertDataRowToJobCode(TimesheetDataSet.JobCodeRow row)
        {
            return new BusinessObjects.JobCode(
                row.JobCodeId,
                row.OrganisationId,
                row.Code,
                row.Name,
                row.CreationDateTime,
                row.IsDisabledDateTimeNull() ? (DateTime?)null : row.DisabledDateTime);
        }

        /// <summary>
        /// DisabledDateTime is the only column checked for null. A null value means the
        /// organisation is enabled.
        /// </summary>
        private BusinessObjects.Organisation ConvertDataRowToOrganisation(TimesheetDataSet.OrganisationRow row)
        {
            return new BusinessObjects.Organisation(
                row.OrganisationId,
                row.Name,
                row.CreationDateTime,
                row.IsDisabledDateTimeNull() ? (DateTime?)null : row.DisabledDateTime);
        }

        /// <summary>
        /// Copies the role key and name.
        /// </summary>
        private BusinessObjects.Role ConvertDataRowToRole(TimesheetDataSet.RoleRow row)
        {
            return new BusinessObjects.Role(
                row.RoleId,
                row.Name);
        }

        /// <summary>
        /// Four columns are nullable: organisation, approver, activation time and disabled time.
        /// Each is checked with its IsNull method and becomes a null of the matching nullable type,
        /// because the typed getter would throw on DBNull. Password is copied into the business
        /// object along with the profile fields.
        /// </summary>
        private BusinessObjects.User ConvertDataRowToUser(TimesheetDataSet.UserRow row)
        {
            return new BusinessObjects.User(
                row.UserId,
                row.EmployeeId,
                row.Email,
                row.GenderId,
                row.RoleId,
                row.Firstname,
                row.Surname,
                row.Password,
                row.IsOrganisationIdNull() ? (int?)null : row.OrganisationId,
                row.IsApproverUserIdNull() ? (long?)null : row.ApproverUserId,
                row.IsActivationDateTimeNull() ? (DateTime?) null : row.ActivationDateTime,
                row.IsDisabledDateTimeNull() ? (DateTime?)null : row.DisabledDateTime,
                row.CreationDateTime);
        }

        #endregion
        /// <summary>
        /// Counts the users for a default UserFilter once, and every level of the recursion reuses
        /// that count as its row limit. The visited set is seeded with the starting user's id, so a
        /// chain that loops back to that user does not list them among their own reports.
        /// </summary>
        private Collections.UserCollection GetUserHierachyBelowUser(BusinessObjects.User user)
        {
            long totalUsers = GetUsersCount(new Filters.UserFilter());
            return GetUserHierachyBelowUser(user, totalUsers, new HashSet<long> { user.UserId });
        }

        /// <summary>
        /// Returns every user below the given user, depth first. The given user is never part of
        /// this result. A user already visited is skipped, so a chain that loops back, such as two
        /// users approving each other, ends there as the upward walk does.
        /// </summary>
        private Collections.UserCollection GetUserHierachyBelowUser(BusinessObjects.User user, long totalUsers, HashSet<long> visitedUserIds)
        {
            Collections.UserCollection collection = new Collections.UserCollection();
            TimesheetDataSet dataSet = new TimesheetDataSet();
            TimesheetDataSetTableAdapters.UserTableAdapter adapter = new TimesheetDataSetTableAdapters.UserTableAdapter();
            // The sixth argument is the approver user id, so this loads only the users whose
            // approver is this user. The row limit is the full user count, so no direct report is
            // cut off.
            adapter.FillByParameters(dataSet.User, totalUsers, null, null, null, user.UserId, null, null, null, null);
            foreach (TimesheetDataSet.UserRow row in dataSet.User.Rows)
            {
                BusinessObjects.User childUser = ConvertDataRowToUser(row);
                // HashSet.Add returns false when the id is already in the set. The set is shared
                // by every level of the recursion, so a user reached again through a loop is
                // skipped along with everything below them.
                if (!visitedUserIds.Add(childUser.UserId))
                {
                    continue;
                }
                // Each child's own reports are added before the child, so the list is built from
                // the bottom up. For example, if A approves B and B approves C, the call for A
                // returns C and then B. The recursion goes one level deeper for each level of the
                // approver chain.
                collection.AddRange(GetUserHierachyBelowUser(childUser, totalUsers, visitedUserIds));
                collection.Add(childUser);
            }
            return collection;
        }
        #endregion
    }
}
