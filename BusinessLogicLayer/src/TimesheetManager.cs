using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessLayer;
using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;

namespace BusinessLogicLayer
{
	/// <summary>
	/// Manager object that contains all logic about timesheet management
	/// </summary>
	public sealed class TimesheetManager : Manager
	{
		#region Constructors

		/// <summary>
		/// Private constructor
		/// </summary>
		private TimesheetManager()
		{
		}

		#endregion Constructors
		#region Singleton

		/// <summary>
		/// Lock object for the double-checked creation below. It is static so that every caller
		/// shares the same lock.
		/// </summary>
		private static object syncRoot = new Object();
		/// <summary>
		/// Marked volatile so that a thread reading outside the lock sees a fully constructed
		/// instance and never a half-built one.
		/// </summary>
		private static volatile TimesheetManager instance;

		/// <summary>
		/// Gets the singleton Instance of TimesheetManager
		/// </summary>
		public static TimesheetManager Instance
		{
			get
			{
				// The first check skips the lock once the instance exists. The second check,
				// inside the lock, stops two threads that both saw null from each creating an
				// instance.
				if(instance == null)
				{
					lock(syncRoot)
					{
						if (instance == null)
						{
							instance = new TimesheetManager();
						}
					}
				}

				return instance;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// To add a new Timesheet
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="timesheetStatusId"></param>
		/// <param name="weekEndDate"></param>
		/// <returns></returns>
		public long AddTimesheet(long userId, Int16 timesheetStatusId, DateTime weekEndDate)
		{
			try
			{
				// A week always ends on a Friday. Only the date part is checked and stored, so any
				// time of day passed with the week end is dropped.
				if (weekEndDate.Date.DayOfWeek != DayOfWeek.Friday)
				{
					throw new Exception();
				}

				User timesheetOwnerUser = UserManager.Instance.GetUser(userId);

				// A timesheet owner has to belong to an organisation. A user without an
				// OrganisationId is refused before anything is written.
				if(!timesheetOwnerUser.OrganisationId.HasValue)
				{
					throw new Exception();
				}

				return TimesheetDataObject.Instance.AddTimesheet(userId, timesheetStatusId, weekEndDate.Date);
			}
			catch (Exception ex)
			{
				// Every public method logs through HandleException and then rethrows with "throw;"
				// so the caller still sees the failure and the original stack trace is kept.
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To add a new TimesheetAttendanceEntry
		/// </summary>
		/// <param name="timesheetId"></param>
		/// <param name="startDateTime"></param>
		/// <param name="endDateTime"></param>
		/// <returns></returns>
		public long AddTimesheetAttendanceEntry(long timesheetId, DateTime startDateTime, DateTime endDateTime)
		{
			try
			{
				Timesheet timesheet = TimesheetDataObject.Instance.GetTimesheet(timesheetId);

				// Checks the entry on its own before querying storage: it must start before it
				// ends, stay within one calendar day, and fall in the timesheet's week.
				if (!IsValidTimesheetAttendanceEntry(timesheet.WeekEndDate, startDateTime, endDateTime))
				{
					throw new Exception();
				}

				TimesheetAttendanceEntryFilter taeFilter = new TimesheetAttendanceEntryFilter();
				taeFilter.TimesheetId = timesheetId;
				taeFilter.StartDateTime = startDateTime;
				taeFilter.EndDateTime = endDateTime;
				// The filter is narrowed to this timesheet and the new time range. Any match found
				// means the new entry would be rejected.
				TimesheetAttendanceEntryCollection timesheetAttendanceEntries = TimesheetAttendanceEntryDataObject.Instance.GetTimesheetAttendanceEntries(taeFilter);

				//Add is invalid. Entry found
				if(timesheetAttendanceEntries.Count > 0)
				{
					throw new Exception();
				}

				return TimesheetAttendanceEntryDataObject.Instance.AddTimesheetAttendanceEntry(timesheetId, startDateTime, endDateTime);
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To add a new TimesheetActivityEntry
		/// </summary>
		/// <param name="timesheetId"></param>
		/// <param name="activityId"></param>
		/// <param name="hours"></param>
		/// <param name="description"></param>
		/// <param name="date"></param>
		/// <returns></returns>
		public long AddTimesheetActivityEntry(long timesheetId, long activityId, decimal hours, string description, DateTime date)
		{
			try
			{
				// Hours must fall in (0, 24]. Zero, negative values and anything over a day are
				// refused, while exactly 24 is allowed.
				if (hours > 24 || hours <= 0)
				{
					throw new Exception();
				}

				Timesheet timesheet = TimesheetDataObject.Instance.GetTimesheet(timesheetId);

				// The week window is inclusive at both ends and runs from the week end back 6
				// days. For a Friday 14th this means the 8th through the 14th, seven dates.
				if (date.Date > timesheet.WeekEndDate.Date || date.Date < timesheet.WeekEndDate.Date.AddDays(-6))
				{
					throw new Exception();
				}

				TimesheetActivityEntryFilter taaFilter = new TimesheetActivityEntryFilter();
				taaFilter.TimesheetId = timesheetId;
				taaFilter.ActivityId = activityId;
				// The start and end are both set to the entry date, so the lookup finds an
				// existing entry for the same activity on that day. An activity may appear only
				// once per date.
				taaFilter.StartDateTime = date;
				taaFilter.EndDateTime = date;
				TimesheetActivityEntryCollection timesheetActivityEntries = TimesheetActivityEntryDataObject.Instance.GetTimesheetActivityEntries(taaFilter);

				//Add is invalid. Entry found
				if(timesheetActivityEntries.Count > 0)
				{
					throw new Exception();
				}

				return TimesheetActivityEntryDataObject.Instance.AddTimesheetActivityEntry(timesheetId, activityId, hours, description, date);
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To check if the timesheet is valid or not
		/// </summary>
		/// <param name="timesheetId"></param>
		/// <returns></returns>
		public bool IsValidTimesheet(long timesheetId)
		{
			try
			{
				Timesheet timesheet = TimesheetDataObject.Instance.GetTimesheet(timesheetId);

				TimesheetAttendanceEntryFilter taeFilter = new TimesheetAttendanceEntryFilter();
				taeFilter.TimesheetId = timesheetId;
				TimesheetAttendanceEntryCollection timesheetAttendanceEntries = TimesheetAttendanceEntryDataObject.Instance.GetTimesheetAttendanceEntries(taeFilter);

				TimesheetActivityEntryFilter taaFilter = new TimesheetActivityEntryFilter();
				taaFilter.TimesheetId = timesheetId;
				TimesheetActivityEntryCollection timesheetActivityEntries = TimesheetActivityEntryDataObject.Instance.GetTimesheetActivityEntries(taaFilter);

				// Loads the stored header and all of its entries, then runs the same checks used
				// for an in-memory timesheet.
				return IsValidTimesheet(timesheet, timesheetAttendanceEntries, timesheetActivityEntries);
			}
			catch(Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To save a timesheet
		/// </summary>
		/// <param name="timesheetStatusId"></param>
		/// <param name="timesheet"></param>
		/// <param name="timesheetAttendanceEntries"></param>
		/// <param name="timesheetActivityEntries"></param>
		/// <returns></returns>
		public long SaveTimesheet(Int16 timesheetStatusId, Timesheet timesheet, TimesheetAttendanceEntryCollection timesheetAttendanceEntries, TimesheetActivityEntryCollection timesheetActivityEntries)
		{
			try
			{
				long timesheetId = -1;
				bool isTimesheetValid = true;

				if (timesheet == null)
				{
					throw new ArgumentNullException("timesheet");
				}

				// An empty collection is refused in the same way as null, so a timesheet is never
				// saved without at least one attendance entry and one activity entry.
				if (timesheetAttendanceEntries == null || timesheetAttendanceEntries.Count == 0)
				{
					throw new ArgumentNullException("timesheetAttendanceEntries");
				}

				if (timesheetActivityEntries == null || timesheetActivityEntries.Count == 0)
				{
					throw new ArgumentNullException("timesheetActivityEntries");
				}

				// Any status other than Save gets the full validation. A draft (Save) only has to
				// avoid repeating an activity on the same date, so attendance may still be
				// incomplete or disagree with activities.
				if (Convert.ToInt16(TimesheetStatusManager.TimesheetStatuses.Save) != timesheetStatusId)
				{
					isTimesheetValid = IsValidTimesheet(timesheet, timesheetAttendanceEntries, timesheetActivityEntries);
				}
				else //if save, only valid the activity
				{
					isTimesheetValid = IsValidActivities(timesheetActivityEntries);
				}

				// When validation fails, nothing is written and -1 is returned, not an exception.
				// Callers must check for -1.
				if (isTimesheetValid)
				{
					// A TimesheetId of 0 marks a timesheet that has not been stored yet, so it is
					// inserted. Any other value updates the stored row.
					if (timesheet.TimesheetId == 0)
					{
						timesheetId = TimesheetDataObject.Instance.AddTimesheet(timesheet.UserId, timesheetStatusId, timesheet, timesheetAttendanceEntries, timesheetActivityEntries);
					}
					else
					{
						timesheetId = TimesheetDataObject.Instance.UpdateTimesheet(timesheet.UserId, timesheetStatusId, timesheet, timesheetAttendanceEntries, timesheetActivityEntries);
					}
				}

				return timesheetId;
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To check if timesheet is valid or not
		/// </summary>
		/// <param name="timesheet"></param>
		/// <param name="timesheetAttendanceEntries"></param>
		/// <param name="timesheetActivityEntries"></param>
		/// <returns></returns>
		public bool IsValidTimesheet(Timesheet timesheet, TimesheetAttendanceEntryCollection timesheetAttendanceEntries, TimesheetActivityEntryCollection timesheetActivityEntries)
		{
			try
			{
				if (timesheet == null)
				{
					throw new ArgumentNullException("timesheet");
				}

				if (timesheetAttendanceEntries == null)
				{
					throw new ArgumentNullException("timesheetAttendanceEntries");
				}

				if (timesheetActivityEntries == null)
				{
					throw new ArgumentNullException("timesheetActivityEntries");
				}

				// The order matters: the week-end check, then each entry's range and overlap, then
				// activity duplicates, and last the per-day comparison of attendance with
				// activity. The first failure returns false.
				if (!IsValidTimesheet(timesheet.WeekEndDate))
				{
					return false;
				}

				foreach (TimesheetAttendanceEntry timesheetAttendanceEntry in timesheetAttendanceEntries)
				{
					if (!IsValidTimesheetAttendanceEntry(timesheet.WeekEndDate, timesheetAttendanceEntry.StartDateTime, timesheetAttendanceEntry.EndDateTime))
					{
						return false;
					}

					// Each entry is compared with every other entry of the collection.
					if (!IsValidTimesheetAttendanceEntry(timesheetAttendanceEntry, timesheetAttendanceEntries))
					{
						return false;
					}
				}

				foreach (TimesheetActivityEntry timesheetActivity in timesheetActivityEntries)
				{
					if (!IsValidTimesheetActivityEntry(timesheet.WeekEndDate, timesheetActivity.Date, timesheetActivity.Hours))
					{
						return false;
					}

					if (!IsValidTimesheetActivityEntry(timesheetActivity, timesheetActivityEntries))
					{
						return false;
					}
				}

				//validate activities
				if (!IsValidActivities(timesheetActivityEntries))
				{
					return false;
				}

				if (!IsValidAttendanceVsActivity(timesheetAttendanceEntries, timesheetActivityEntries))
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To check if the activity date and hours are valid
		/// </summary>
		/// <param name="timesheetActivityEntries"></param>
		/// <returns>bool</returns>
		public bool IsValidActivities(TimesheetActivityEntryCollection timesheetActivityEntries)
		{
			//check same activity on the same date
			foreach (TimesheetActivityEntry entry in timesheetActivityEntries)
			{
				foreach (TimesheetActivityEntry otherEntry in timesheetActivityEntries)
				{
					// Compares object references. The same instance is never compared with itself,
					// but two separate objects with identical data still count as a duplicate.
					if (entry != otherEntry)
					{
						// Only the date part is compared, so entries on the same day at different
						// times clash. This check is O(n²) in the number of entries.
						if (entry.ActivityId == otherEntry.ActivityId && entry.Date.Date == otherEntry.Date.Date)
						{
							return false;
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// To get a timesheet
		/// </summary>
		/// <param name="timesheetId"></param>
		/// <returns></returns>
		public FullTimesheet GetFullTimesheet(long timesheetId)
		{
			try
			{
				Timesheet timesheet = TimesheetDataObject.Instance.GetTimesheet(timesheetId);

				TimesheetAttendanceEntryFilter taeFilter = new TimesheetAttendanceEntryFilter();
				taeFilter.TimesheetId = timesheetId;
				TimesheetAttendanceEntryCollection timesheetAttendanceEntries = TimesheetAttendanceEntryDataObject.Instance.GetTimesheetAttendanceEntries(taeFilter);

				TimesheetActivityEntryFilter taaFilter = new TimesheetActivityEntryFilter();
				taaFilter.TimesheetId = timesheetId;
				TimesheetActivityEntryCollection timesheetActivityEntries = TimesheetActivityEntryDataObject.Instance.GetTimesheetActivityEntries(taaFilter);

				return new FullTimesheet(timesheet, timesheetAttendanceEntries, timesheetActivityEntries);
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To get a timesheet
		/// </summary>
		/// <param name="timesheetId"></param>
		/// <returns></returns>
		public Timesheet GetTimesheet(long timesheetId)
		{
			try
			{
				return TimesheetDataObject.Instance.GetTimesheet(timesheetId);
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To get a timesheet
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="weekEndDate"></param>
		/// <returns></returns>
		public FullTimesheet GetFullTimesheet(long userId, DateTime weekEndDate)
		{
			try
			{
				// Unlike GetFullTimesheet(long), a bad date or a lookup failure is logged and null
				// is returned instead of an exception being thrown.
				if (weekEndDate.Date.DayOfWeek != DayOfWeek.Friday)
				{
					throw new Exception();
				}

				// The date is passed with its time of day. Only the Friday check uses the date
				// part.
				Timesheet timesheet = TimesheetDataObject.Instance.GetTimesheet(userId, weekEndDate);

				TimesheetAttendanceEntryFilter taeFilter = new TimesheetAttendanceEntryFilter();
				taeFilter.TimesheetId = timesheet.TimesheetId;
				TimesheetAttendanceEntryCollection timesheetAttendanceEntries = TimesheetAttendanceEntryDataObject.Instance.GetTimesheetAttendanceEntries(taeFilter);

				TimesheetActivityEntryFilter taaFilter = new TimesheetActivityEntryFilter();
				taaFilter.TimesheetId = timesheet.TimesheetId;
				TimesheetActivityEntryCollection timesheetActivityEntries = TimesheetActivityEntryDataObject.Instance.GetTimesheetActivityEntries(taaFilter);

				return new FullTimesheet(timesheet, timesheetAttendanceEntries, timesheetActivityEntries);
			}
			catch (Exception ex)
			{
				HandleException(ex);
				return null;
			}
		}

		/// <summary>
		/// To get timesheet
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="weekEndDate"></param>
		/// <returns></returns>
		public Timesheet GetTimesheet(long userId, DateTime weekEndDate)
		{
			try
			{
				if (weekEndDate.Date.DayOfWeek != DayOfWeek.Friday)
				{
					throw new Exception();
				}

				return TimesheetDataObject.Instance.GetTimesheet(userId, weekEndDate);
			}
			catch (Exception ex)
			{
				HandleException(ex);
				return null;
			}
		}

		/// <summary>
		/// to get timesheets based on the accessor userId
		/// </summary>
		/// <param name="accessorUserId">the user who access the timesheet</param>
		/// <param name="filter"></param>
		/// <returns></returns>
		public TimesheetCollection GetTimesheets(long accessorUserId, TimesheetFilter filter)
		{
			try
			{
				User accessorUser = UserManager.Instance.GetUser(accessorUserId);

				// Caches each owner's hierarchy so that it is fetched once per distinct owner
				// rather than once per timesheet.
				Dictionary<long, UserCollection> ownerHierachies = new Dictionary<long, UserCollection>();
				TimesheetCollection timesheets = TimesheetDataObject.Instance.GetTimesheets(filter);

				for (int i = 0; i < timesheets.Count; i++)
				{
					UserCollection userHierachy;
					if (!ownerHierachies.TryGetValue(timesheets[i].UserId, out userHierachy))
					{
						userHierachy = UserDataObject.Instance.GetUserHierachyAboveUser(timesheets[i].UserId, false);
						ownerHierachies.Add(timesheets[i].UserId, userHierachy);
					}

					if (!CanAccessTimesheet(accessorUser, userHierachy, timesheets[i]))
					{
						// Removes timesheets in place. Stepping i back keeps the loop from
						// skipping the item that moves into the freed slot.
						timesheets.RemoveAt(i);
						i--;
					}
				}

				return timesheets;
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To check if user can access a timesheet or not
		/// </summary>
		/// <param name="accessorUserId"></param>
		/// <param name="timesheetId"></param>
		/// <returns></returns>
		public bool CanAccessTimesheet(long accessorUserId, long timesheetId)
		{
			try
			{
				bool canAccessTimesheet = false;
				Timesheet timesheet = TimesheetDataObject.Instance.GetTimesheet(timesheetId);
				User timesheetOwnerUser = UserManager.Instance.GetUser(timesheet.UserId);

				if (timesheet != null)
				{
					//timesheet owner is himself timesheetId = accesorTimesheetUserId;
					if (timesheetOwnerUser.UserId == accessorUserId)
					{
						canAccessTimesheet = true;
					}
					else
					{
						//check if the accesor is the timesheet approver
						if (timesheetOwnerUser.ApproverUserId.HasValue)
						{
							// The owner's approver gets access at once without the hierarchy
							// lookup.
							if (timesheetOwnerUser.ApproverUserId.Value == accessorUserId)
							{
								canAccessTimesheet = true;
								//if timesheet approver, returns true
								return canAccessTimesheet;
							}
						}

						//check if the accesor is the hierachy of the timesheet user
						UserCollection userHierachy = UserDataObject.Instance.GetUserHierachyAboveUser(timesheetOwnerUser.UserId, false);

						foreach (User userAccessor in userHierachy)
						{
							if (userAccessor.UserId == accessorUserId)
							{
								canAccessTimesheet = true;
							}
						}
					}
				}

				return canAccessTimesheet;
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To check if user is timesheet approver or not
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="timesheetId"></param>
		/// <returns></returns>
		public bool IsTimesheetApprover(long userId, long timesheetId)
		{
			try
			{
				Timesheet timesheet = TimesheetDataObject.Instance.GetTimesheet(timesheetId);
				User timesheetOwnerUser = UserManager.Instance.GetUser(timesheet.UserId);

				if (timesheetOwnerUser.ApproverUserId.HasValue)
				{
					if (userId == timesheetOwnerUser.ApproverUserId.Value)
					{
						return true;
					}
				}

				return false;
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To check if user is timesheet owner or not
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="timesheetId"></param>
		/// <returns>true - timesheet owner; false otherwise</returns>
		public bool IsTimesheetOwner(long userId, long timesheetId)
		{
			try
			{
				Timesheet timesheet = TimesheetDataObject.Instance.GetTimesheet(timesheetId);

				if (timesheet.UserId == userId)
				{
					return true;
				}

				return false;
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To check if timesheet in readonly or not
		/// </summary>
		/// <param name="accessorUserId"></param>
		/// <param name="timesheetId"></param>
		/// <returns></returns>
		public bool IsTimesheetReadOnly(long accessorUserId, long timesheetId)
		{
			try
			{
				//if the user is the timesheet owner and timesheet status is submitted
				//if the accessor is supervisor
				if (IsTimesheetOwner(accessorUserId, timesheetId))
				{
					Timesheet timesheet = TimesheetDataObject.Instance.GetTimesheet(timesheetId);
					// The owner may edit only while the timesheet is not AwaitingApproval or Approved.
					// Save and Declined stay editable.
					if (timesheet.TimesheetStatusId == (short)TimesheetStatusManager.TimesheetStatuses.AwaitingApproval ||
						timesheet.TimesheetStatusId == (short)TimesheetStatusManager.TimesheetStatuses.Approved)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					// Any permitted viewer who is not the owner, whether approver or hierarchy
					// member, always sees it read-only.
					if (CanAccessTimesheet(accessorUserId, timesheetId))
					{
						return true;
					}
				}

				//neither timesheet owner or hierachy
				throw new Exception();
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To get the valid timesheet statuses let a user changes the timesheet
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="timesheetId">if null no timesheetId</param>
		/// <returns></returns>
		public TimesheetStatusCollection GetValidTimesheetStatues(long userId, long? timesheetId)
		{
			TimesheetStatusCollection allTimesheetStatuses = TimesheetStatusDataObject.Instance.GetTimesheetStatuses(null);
			TimesheetStatusCollection timesheetStatues = new TimesheetStatusCollection();
			// With no timesheet id the timesheet is new, so only Save and AwaitingApproval are offered.
			if (!timesheetId.HasValue)
			{
				timesheetStatues.Add(allTimesheetStatuses.GetById((short)TimesheetStatusManager.TimesheetStatuses.Save));
				timesheetStatues.Add(allTimesheetStatuses.GetById((short)TimesheetStatusManager.TimesheetStatuses.AwaitingApproval));
			}
			else
			{
				Timesheet timesheet = TimesheetDataObject.Instance.GetTimesheet(timesheetId.Value);

				//if the timesheet owner
				if (IsTimesheetOwner(userId, timesheetId.Value))
				{
					//if timesheet not submitted
					if (timesheet.TimesheetStatusId == (short)TimesheetStatusManager.TimesheetStatuses.Save)
					{
						timesheetStatues.Add(allTimesheetStatuses.GetById((short)TimesheetStatusManager.TimesheetStatuses.Save));
						timesheetStatues.Add(allTimesheetStatuses.GetById((short)TimesheetStatusManager.TimesheetStatuses.AwaitingApproval));
					}
					// A declined timesheet can only be resubmitted by its owner. Save is not
					// offered again.
					if (timesheet.TimesheetStatusId == (short)TimesheetStatusManager.TimesheetStatuses.Declined)
					{
						timesheetStatues.Add(allTimesheetStatuses.GetById((short)TimesheetStatusManager.TimesheetStatuses.AwaitingApproval));
					}
				}
				else if (IsTimesheetApprover(userId, timesheetId.Value))
				{
					//timesheet status waiting approve
					if (timesheet.TimesheetStatusId == (short)TimesheetStatusManager.TimesheetStatuses.AwaitingApproval)
					{
						timesheetStatues.Add(allTimesheetStatuses.GetById((short)TimesheetStatusManager.TimesheetStatuses.Approved));
						timesheetStatues.Add(allTimesheetStatuses.GetById((short)TimesheetStatusManager.TimesheetStatuses.Declined));
					}
					//timesheet status approved
					if (timesheet.TimesheetStatusId == (short)TimesheetStatusManager.TimesheetStatuses.Approved)
					{
						//allow to be recall
						timesheetStatues.Add(allTimesheetStatuses.GetById((short)TimesheetStatusManager.TimesheetStatuses.Declined));
					}
				}
			}

			User user = UserDataObject.Instance.GetUser(userId);
			// A user with no approver has no one to submit to, so AwaitingApproval is removed whatever
			// was offered above.
			if (!user.ApproverUserId.HasValue)
			{
				timesheetStatues.RemoveById((short)TimesheetStatusManager.TimesheetStatuses.AwaitingApproval);
			}

			return timesheetStatues;
		}

		/// <summary>
		/// To check if this timesheet can be changed by the owner
		/// </summary>
		/// <param name="timesheetId"></param>
		/// <returns></returns>
		public bool CanOwnerDeleteTimesheet(long timesheetId)
		{
			Timesheet timesheet = TimesheetDataObject.Instance.GetTimesheet(timesheetId);

			// Deleting is offered only in the Save or Declined state. AwaitingApproval and Approved
			// timesheets are kept.
			if (timesheet.TimesheetStatusId == (short)TimesheetStatusManager.TimesheetStatuses.Save ||
				timesheet.TimesheetStatusId == (short)TimesheetStatusManager.TimesheetStatuses.Declined)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// To delete all timesheet
		/// </summary>
		/// <param name="timesheetId"></param>
		public void DeleteAllTimesheet(long timesheetId)
		{
			try
			{
				// Child entries are deleted before the timesheet so that no entry is left pointing
				// at a removed header.
				TimesheetActivityEntryDataObject.Instance.DeleteTimesheetActivityEntries(timesheetId);
				TimesheetAttendanceEntryDataObject.Instance.DeleteTimesheetAttendanceEntries(timesheetId);
				TimesheetDataObject.Instance.DeleteTimesheet(timesheetId);
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To set the timesheet status
		/// </summary>
		/// <param name="timesheetId"></param>
		/// <param name="changerId"></param>
		/// <param name="timesheetStatusId"></param>
		public void SetTimesheetStatus(long timesheetId, long changerId, Int16 timesheetStatusId)
		{
			// Changes the status without any owner, approver or transition check. Callers must
			// validate first, for example with GetValidTimesheetStatues.
			TimesheetDataObject.Instance.ChangeTimesheetStatus(timesheetId, changerId, timesheetStatusId, null);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// To check if timesheet is valid or not according to the WeekEndDate
		/// </summary>
		/// <param name="weekEndDate"></param>
		/// <returns></returns>
		private bool IsValidTimesheet(DateTime weekEndDate)
		{
			if (weekEndDate.Date.DayOfWeek != DayOfWeek.Friday)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// To check if the time is valid or not
		/// </summary>
		/// <param name="timesheetWeekEndDate"></param>
		/// <param name="startDateTime"></param>
		/// <param name="endDateTime"></param>
		/// <returns></returns>
		private bool IsValidTimesheetAttendanceEntry(DateTime timesheetWeekEndDate, DateTime startDateTime, DateTime endDateTime)
		{
			//check the start datetime is valid for timesheet
			if (startDateTime >= endDateTime)
			{
				return false;
			}

			//check if the start and end date are the same
			if (startDateTime.Date != endDateTime.Date)
			{
				return false;
			}

			// Only the start is checked against the week. The end is tied to the same date by the
			// check above.
			if (startDateTime.Date > timesheetWeekEndDate.Date || startDateTime.Date < timesheetWeekEndDate.Date.AddDays(-6))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// To check if the timesheet attendance entry is valid
		/// </summary>
		/// <param name="timesheetAttendanceEntry"></param>
		/// <param name="timesheetAttendanceEntries"></param>
		/// <returns></returns>
		private bool IsValidTimesheetAttendanceEntry(TimesheetAttendanceEntry timesheetAttendanceEntry, TimesheetAttendanceEntryCollection timesheetAttendanceEntries)
		{
			//validate for the timesheetAttendanceEntries

			//check if overlaps
			foreach (TimesheetAttendanceEntry tae in timesheetAttendanceEntries)
			{
				// Two ranges overlap unless one ends at or before the start of the other. Entries
				// that merely touch, such as 9-12 and 12-13, are allowed.
				if (timesheetAttendanceEntry != tae &&
					timesheetAttendanceEntry.TimesheetId == tae.TimesheetId &&
					!(timesheetAttendanceEntry.StartDateTime >= tae.EndDateTime) &&
					!(timesheetAttendanceEntry.EndDateTime <= tae.StartDateTime))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// To check if the time is valid or not
		/// </summary>
		/// <param name="timesheetWeekEndDate"></param>
		/// <param name="date"></param>
		/// <param name="hours"></param>
		/// <returns></returns>
		private bool IsValidTimesheetActivityEntry(DateTime timesheetWeekEndDate, DateTime date, decimal hours)
		{
			if (hours > 24 || hours <= 0)
			{
				return false;
			}

			if (date.Date > timesheetWeekEndDate.Date || date.Date < timesheetWeekEndDate.Date.AddDays(-6))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// TO check if the timesheet activity entry is valid
		/// </summary>
		/// <param name="timesheetActivityEntry"></param>
		/// <param name="timesheetActivityEntries"></param>
		/// <returns></returns>
		private bool IsValidTimesheetActivityEntry(TimesheetActivityEntry timesheetActivityEntry, TimesheetActivityEntryCollection timesheetActivityEntries)
		{
			//validate for the timesheetActivityEntries

			//check the same timesheetActivity and date
			decimal totalHours = timesheetActivityEntry.Hours;

			foreach (TimesheetActivityEntry activity in timesheetActivityEntries)
			{
				// The entry itself is skipped; new entries all have id 0, so they are told apart by reference.
				if (timesheetActivityEntry != activity && timesheetActivityEntry.TimesheetId == activity.TimesheetId)
				{
					//check the same entry
					if (timesheetActivityEntry.ActivityId == activity.ActivityId && timesheetActivityEntry.Date.Date == activity.Date)
					{
						return false;
					}

					if (timesheetActivityEntry.Date.Date == activity.Date)
					{
						totalHours += activity.Hours;
					}
				}
			}

			// Adds all activity on the same day. For example 8 + 10 + 7 = 25 is refused, while 8 +
			// 8 + 8 = 24 passes.
			if (totalHours > 24)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// To check time attendance entry vs activity
		/// </summary>
		/// <param name="timesheetAttendanceEntries"></param>
		/// <param name="timesheetActivityEntries"></param>
		/// <returns></returns>
		private bool IsValidAttendanceVsActivity(TimesheetAttendanceEntryCollection timesheetAttendanceEntries, TimesheetActivityEntryCollection timesheetActivityEntries)
		{
			//should validate for every day
			Dictionary<DateTime, DateTotalHours> timesheetAttendanceDateTotalHours = GetTimesheetAttendanceDateTotalHours(timesheetAttendanceEntries);
			Dictionary<DateTime, DateTotalHours> timesheetActivityDateTotalHours = GetTimesheetActivityDateTotalHours(timesheetActivityEntries);

			// Both sides must cover the same set of days. A day with attendance but no activity,
			// or the reverse, fails.
			if (timesheetAttendanceDateTotalHours.Count != timesheetActivityDateTotalHours.Count)
			{
				return false;
			}

			foreach (DateTotalHours activityDay in timesheetActivityDateTotalHours.Values)
			{
				if (!timesheetAttendanceDateTotalHours.ContainsKey(activityDay.Date.Date))
				{
					return false;
				}

				// Totals must match exactly per day. Attendance from 09:00 to 17:30 gives 8.5, so
				// that day's activities must sum to 8.5.
				if (timesheetAttendanceDateTotalHours[activityDay.Date.Date].TotalHours != activityDay.TotalHours)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Holds the running hours total for one calendar day. Totals are mutable so that the
		/// summing loops can add to them.
		/// </summary>
		private class DateTotalHours
		{
			#region Constructors

			public DateTotalHours(DateTime date, decimal totalHours)
			{
				Date = date;
				TotalHours = totalHours;
			}

			#endregion

			#region Properties

			private DateTime date;

			public DateTime Date
			{
				get { return date; }
				set { date = value; }
			}

			private decimal totalHours;

			public decimal TotalHours
			{
				get { return totalHours; }
				set { totalHours = value; }
			}

			#endregion
		}

		/// <summary>
		/// To get total hours for each day in a timesheetAttendnaceEntries
		/// </summary>
		/// <param name="timesheetAttendanceEntries"></param>
		/// <returns></returns>
		private Dictionary<DateTime, DateTotalHours> GetTimesheetAttendanceDateTotalHours(TimesheetAttendanceEntryCollection timesheetAttendanceEntries)
		{
			Dictionary<DateTime, DateTotalHours> result = new Dictionary<DateTime, DateTotalHours>();

			foreach (TimesheetAttendanceEntry tae in timesheetAttendanceEntries)
			{
				// Each entry is credited to its start date. Entries never cross midnight because
				// of the check on each entry.
				TimeSpan timeSpan = tae.EndDateTime - tae.StartDateTime;

				if (!result.ContainsKey(tae.StartDateTime.Date))
				{
					// TotalHours is a double, converted here to decimal. A span such as 20 minutes
					// gives a repeating fraction that can differ from an activity entered as 0.33.
					result.Add(tae.StartDateTime.Date, new DateTotalHours(tae.StartDateTime.Date, (decimal)timeSpan.TotalHours));
				}
				else
				{
					result[tae.StartDateTime.Date].TotalHours += (decimal)timeSpan.TotalHours;
				}
			}

			return result;
		}

		/// <summary>
		/// To get total hours for each day in a timesheetActivityEntries
		/// </summary>
		/// <param name="timesheetActivityEntries"></param>
		/// <returns></returns>
		private Dictionary<DateTime, DateTotalHours> GetTimesheetActivityDateTotalHours(TimesheetActivityEntryCollection timesheetActivityEntries)
		{
			Dictionary<DateTime, DateTotalHours> result = new Dictionary<DateTime, DateTotalHours>();

			foreach (TimesheetActivityEntry tae in timesheetActivityEntries)
			{
				// Keyed by date alone, so several activities on one day add to a single total.
				if (!result.ContainsKey(tae.Date.Date))
				{
					result.Add(tae.Date.Date, new DateTotalHours(tae.Date.Date, tae.Hours));
				}
				else
				{
					result[tae.Date.Date].TotalHours += tae.Hours;
				}
			}

			return result;
		}

		/// <summary>
		/// To check if usercan be accessed or not
		/// </summary>
		/// <param name="accesorUser"></param>
		/// <param name="userHierachy"></param>
		/// <param name="timesheet"></param>
		/// <returns></returns>
		private bool CanAccessTimesheet(User accesorUser, UserCollection userHierachy, Timesheet timesheet)
		{
			try
			{
				if (accesorUser == null)
				{
					throw new ArgumentNullException("accesorUser");
				}

				if (timesheet == null)
				{
					throw new ArgumentNullException("timesheet");
				}

				User timesheetOwnerUser = UserManager.Instance.GetUser(timesheet.UserId);

				return CanAccessTimesheet(accesorUser, timesheetOwnerUser, userHierachy);
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To check if usercan be accessed or not
		/// </summary>
		/// <param name="accesorUser"></param>
		/// <param name="timesheetOwnerUser"></param>
		/// <param name="userHierachy"></param>
		/// <returns></returns>
		private bool CanAccessTimesheet(User accesorUser, User timesheetOwnerUser, UserCollection userHierachy)
		{
			try
			{
				if (accesorUser == null)
				{
					throw new ArgumentNullException("accesorUser");
				}

				if(timesheetOwnerUser == null)
				{
					throw new ArgumentNullException("timesheetOwnerUser");
				}

				bool canAccessTimesheet = false;

				//timesheet owner is himself timesheetId = accesorTimesheetUserId;
				if (timesheetOwnerUser.UserId == accesorUser.UserId)
				{
					canAccessTimesheet = true;
				}
				else
				{
					//check if the accesor is the timesheet approver
					if (timesheetOwnerUser.ApproverUserId.HasValue)
					{
						if (timesheetOwnerUser.ApproverUserId.Value == accesorUser.UserId)
						{
							canAccessTimesheet = true;
							//if timesheet approver, returns true
							return canAccessTimesheet;
						}
					}

					// A null hierarchy means only the owner or the approver can have access.
					if (userHierachy != null)
					{
						foreach (User userAccessor in userHierachy)
						{
							if (userAccessor.UserId == accesorUser.UserId)
							{
								canAccessTimesheet = true;
							}
						}
					}
				}

				return canAccessTimesheet;
			}
			catch (Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}
		#endregion
	}
}
