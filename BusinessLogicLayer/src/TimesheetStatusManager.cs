/*
 * Manages timesheet statuses through one shared instance that is created on first use, and names
 * the four known status ids in a nested enum. AddTimesheetStatus rejects a missing name before any
 * data call, and the other methods forward straight to TimesheetStatusDataObject.Instance. Every
 * exception is handed to the inherited HandleException and then rethrown.
 */
using System;

using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;

using DataAccessLayer;

namespace BusinessLogicLayer
{
	public sealed class TimesheetStatusManager : Manager
	{
		#region Enums

		/// <summary>
		/// Backed by short so that a member casts straight to the Int16 ids these methods take; for
		/// example, (Int16)TimesheetStatuses.Approved is 4 and can be passed to GetTimesheetStatus.
		/// </summary>
		public enum TimesheetStatuses : short
		{
			Save = 1,
			AwaitingApproval = 2,
			Declined = 3,
			Approved = 4
		}

		#endregion Enums

		#region Member Variables

		private static volatile TimesheetStatusManager instance;
		private static object syncRoot = new object();

		#endregion Member Variables

		#region Instance Creation

		private TimesheetStatusManager()
		{
		}

		public static TimesheetStatusManager Instance
		{
			get
			{
				if (instance == null)
				{
					lock (syncRoot)
					{
						if (instance == null)
						{
							// Runs at most once, on the first thread to get past both null checks;
							// later calls return this same object.
							instance = new TimesheetStatusManager();
						}
					}
				}

				return instance;
			}
		}

		#endregion Instance Creation

		#region Methods

		public Int16 AddTimesheetStatus(Int16 timesheetStatusId, String name)
		{
			try
			{
				// Both null and an empty string fail here with ArgumentNullException; for example,
				// name = "" is rejected even though it is not null.
				if (String.IsNullOrEmpty(name))
				{
					throw new ArgumentNullException("name");
				}

				return TimesheetStatusDataObject.Instance.AddTimesheetStatus(timesheetStatusId, name);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public void UpdateTimesheetStatus(TimesheetStatus timesheetStatus)
		{
			try
			{
				TimesheetStatusDataObject.Instance.UpdateTimesheetStatus(timesheetStatus);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public void DeleteTimesheetStatus(Int16 timesheetStatusId)
		{
			try
			{
				TimesheetStatusDataObject.Instance.DeleteTimesheetStatus(timesheetStatusId);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public TimesheetStatusCollection GetTimesheetStatuses(TimesheetStatusFilter filter)
		{
			try
			{
				return TimesheetStatusDataObject.Instance.GetTimesheetStatuses(filter);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public TimesheetStatus GetTimesheetStatus(Int16 timesheetStatusId)
		{
			try
			{
				return TimesheetStatusDataObject.Instance.GetTimesheetStatus(timesheetStatusId);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				// A failed lookup is reported and rethrown, not turned into null.
				throw;
			}
		}

		#endregion Methods
	}
}
