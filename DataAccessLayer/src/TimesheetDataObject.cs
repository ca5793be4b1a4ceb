using System;
using dataAccessLayer = DataAccessLayer;
using businessObjects = BusinessObjects;

namespace DataAccessLayer
{
	/// <summary>
	/// Class that holds all methods to access the Timesheet data stored in the database
	/// </summary>
	public class TimesheetDataObject
	{
		#region Singleton State

		//Volatile
		static volatile TimesheetDataObject instance;
		/// <summary>
		/// Lock object shared by every thread that may create the instance; it is never exposed, so
		/// outside code cannot take the same lock and stall creation.
		/// </summary>
		static object syncRoot = new object();

		#endregion
		#region Constructors

		/// <summary>
		/// Private so that Instance is the only way to get an object of this class.
		/// </summary>
		private TimesheetDataObject()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Provides a reference to the current instance of TimesheetDataObject.
		/// </summary>
		public static TimesheetDataObject Instance
		{
			get
			{
				// The first check skips the lock once the instance exists, so later reads cost no
				// synchronisation.
				if (instance == null)
				{
					lock (syncRoot)
					{
						// The second check is needed because another thread may have created the
						// instance while this one waited for the lock; without it two objects
						// could be built.
						if (instance == null)
							instance = new TimesheetDataObject();
					}
				}

				// Because the field is volatile, a reader that finds it non-null sees a fully
				// constructed object.
				return instance;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// This method adds a new Timesheet with a default Timesheet Status,
		/// and initializes it with the default time duration (0) for the given Week End Date.
		/// </summary>
		/// <param name="userId">Specifies the Id of the user who is creating this Timesheet</param>
		/// <param name="timesheetStatusId">Specifies the Id of the Timesheet Status for the new Timesheet</param>
		/// <param name="weekEndDate">Specifies the Week End Date for this Timesheet</param>
		/// <returns>The Id of the newly created Timesheet</returns>
		public long AddTimesheet(long userId, short timesheetStatusId, DateTime weekEndDate)
		{
			// Every method in this class follows one pattern: forward to the shared accessor, let
			// it log any failure, then rethrow.
			try
			{
				return DataObject.DataAccessor.AddTimesheet(userId, timesheetStatusId, weekEndDate);
			}
			catch (Exception ex)
			{
				DataObject.DataAccessor.HandleException(ex);
				// A bare throw keeps the original stack trace, so the caller sees where the
				// failure really happened and not this wrapper.
				throw;
			}
		}

		/// <summary>
		/// This method adds a new Timesheet with a given Timesheet Status,
		/// and initializes it with the given Timesheet Attendance Entries and Timesheet Activity Entries.
		/// </summary>
		/// <param name="userId">Specifies the Id of the user who is creating this Timesheet</param>
		/// <param name="timesheetStatusId">Specifies the Id of the Timesheet Status for the new Timesheet</param>
		/// <param name="timesheet">Specifies the Timesheet for the user (with given week end date)</param>
		/// <param name="timesheetAttendanceEntries">A collection of Timesheet Attendance Entries for this Timesheet</param>
		/// <param name="timesheetActivityEntries">A collection of Timesheet Activity Entries for this Timesheet</param>
		/// <returns>The Id of the newly created Timesheet</returns>
		public long AddTimesheet(long userId, short timesheetStatusId, businessObjects.Timesheet timesheet, businessObjects.Collections.TimesheetAttendanceEntryCollection timesheetAttendanceEntries, businessObjects.Collections.TimesheetActivityEntryCollection timesheetActivityEntries)
		{
			try
			{
				// These checks sit inside the try, so a null argument is logged through
				// HandleException like any database error before it reaches the caller.
				if (timesheet == null) { throw new ArgumentNullException("timesheet"); }
				if (timesheetAttendanceEntries == null) { throw new ArgumentNullException("timesheetAttendanceEntries"); }
				if (timesheetActivityEntries == null) { throw new ArgumentNullException("timesheetActivityEntries"); }

				// The timesheet and both entry collections go to the accessor in a single call, so
				// the accessor alone decides how they are written together.
				return DataObject.DataAccessor.AddTimesheet(userId, timesheetStatusId, timesheet, timesheetAttendanceEntries, timesheetActivityEntries);
			}
			catch (Exception ex)
			{
				DataObject.DataAccessor.HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// This method updates a Timesheet and re-initializes it with the given Timesheet Attendance Entries and Timesheet Activity Entries.
		/// </summary>
		/// <param name="userId">Specifies the Id of the user who is updating this Timesheet</param>
		/// <param name="timesheetStatusId">Specifies the Id of the Timesheet Status for the updated Timesheet</param>
		/// <param name="timesheet">Specifies the Timesheet for the user (with given week end date)</param>
		/// <param name="timesheetAttendanceEntries">A collection of Timesheet Attendance Entries for this Timesheet</param>
		/// <param name="timesheetActivityEntries">A collection of Timesheet Activity Entries for this Timesheet</param>
		/// <returns>The Id of the updated Timesheet</returns>
		public long UpdateTimesheet(long userId, short timesheetStatusId, businessObjects.Timesheet timesheet, businessObjects.Collections.TimesheetAttendanceEntryCollection timesheetAttendanceEntries, businessObjects.Collections.TimesheetActivityEntryCollection timesheetActivityEntries)
		{
			try
			{
				// The same null checks as AddTimesheet: an update needs the timesheet and both
				// collections, and they may be empty but not null.
				if (timesheet == null) { throw new ArgumentNullException("timesheet"); }
				if (timesheetAttendanceEntries == null) { throw new ArgumentNullException("timesheetAttendanceEntries"); }
				if (timesheetActivityEntries == null) { throw new ArgumentNullException("timesheetActivityEntries"); }

				return DataObject.DataAccessor.UpdateTimesheet(userId, timesheetStatusId, timesheet, timesheetAttendanceEntries, timesheetActivityEntries);
			}
			catch (Exception ex)
			{
				DataObject.DataAccessor.HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// This method deletes a specific Timesheet.
		/// All Timesheet Activity Entries associated to the Timesheet are also deleted.
		/// </summary>
		/// <param name="timesheetId">Specifies the Id of the Timesheet to be deleted</param>
		public void DeleteTimesheet(long timesheetId)
		{
			try
			{
				// Per the interface contract, deleting a timesheet also removes its activity
				// entries, so callers need not delete them first.
				DataObject.DataAccessor.DeleteTimesheet(timesheetId);
			}
			catch (Exception ex)
			{
				DataObject.DataAccessor.HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// This method retrieves a specific collection of Timesheets.
		/// </summary>
		/// <param name="filter">Specifies the Timesheet Filter to be used</param>
		/// <returns>A collection of Timesheets</returns>
		public businessObjects.Collections.TimesheetCollection GetTimesheets(businessObjects.Filters.TimesheetFilter filter)
		{
			try
			{
				// The filter is passed through without a null check; how a null filter is treated
				// depends on the accessor.
				return DataObject.DataAccessor.GetTimesheets(filter);
			}
			catch (Exception ex)
			{
				DataObject.DataAccessor.HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// This method retrieves specific detail for a single Timesheet.
		/// </summary>
		/// <param name="timesheetId">Specifies the Is of the Timesheet to be retrieved</param>
		/// <returns>A Timesheet</returns>
		public businessObjects.Timesheet GetTimesheet(long timesheetId)
		{
			try
			{
				return DataObject.DataAccessor.GetTimesheet(timesheetId);
			}
			catch (Exception ex)
			{
				DataObject.DataAccessor.HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// This method retrieves a specific Timesheet, given a week end date and user Id.
		/// </summary>
		/// <param name="userId">Specifies the Id of the user whose Timesheet will be retrieved</param>
		/// <param name="weekEndDate">Specifies the week end date of the Timesheet to be retrieved</param>
		/// <returns>A Timesheet</returns>
		public businessObjects.Timesheet GetTimesheet(long userId, DateTime weekEndDate)
		{
			try
			{
				// The lookup is by user and week end date, so it expects at most one timesheet per
				// user per week.
				return DataObject.DataAccessor.GetTimesheet(userId, weekEndDate);
			}
			catch (Exception ex)
			{
				DataObject.DataAccessor.HandleException(ex);
				throw;
			}
		}

		#endregion

		#region Timesheet Status Change Methods

		/// <summary>
		/// This method changes the status of a specific Timesheet.
		/// </summary>
		/// <param name="timesheetId">Specifies the Id of the Timesheet</param>
		/// <param name="statusChangerUserId">Specifies the Id of the user who is changing the status</param>
		/// <param name="timesheetStatusId">Specifies the new Timesheet Status of the Timesheet</param>
		/// <param name="statusChangeDescription">A description for the change of state. This is logged in the Timesheet Status Change Log</param>
		public void ChangeTimesheetStatus(long timesheetId, long statusChangerUserId, short timesheetStatusId, string statusChangeDescription)
		{
			try
			{
				// The status change and its description go through in one call; the description is
				// what the status change log records.
				DataObject.DataAccessor.ChangeTimesheetStatus(timesheetId, statusChangerUserId, timesheetStatusId, statusChangeDescription);
			}
			catch (Exception ex)
			{
				DataObject.DataAccessor.HandleException(ex);
				throw;
			}
		}

		#endregion

	}
}
