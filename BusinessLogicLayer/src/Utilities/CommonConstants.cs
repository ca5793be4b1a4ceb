using System;

namespace BusinessLogicLayer.Utilities
{
	/// <summary>
	/// Values shared by the business logic layer and the web application.
	/// </summary>
	public static class CommonConstants
	{
		#region Fields

		public const string EmailRegEx = @"^[\w!#$%&'*+/=?^`{|}~-]+(\.[\w!#$%&'*+/=?^`{|}~-]+)*@([\w-]+\.)+[A-Za-z]{2,}$";

		public const int MinPasswordLength = 6;

		#endregion

		#region Enums

		/// <summary>
		/// Values are the role ids held in the role table.
		/// </summary>
		public enum Roles : short
		{
			Administrator = 1,
			Manager = 2,
			Standard = 3
		}

		/// <summary>
		/// What a user may do to a timesheet; each value is the id of the timesheet status it leads to.
		/// </summary>
		public enum TimesheetActions : short
		{
			Save = (short)TimesheetStatusManager.TimesheetStatuses.Save,
			Submit = (short)TimesheetStatusManager.TimesheetStatuses.AwaitingApproval,
			Decline = (short)TimesheetStatusManager.TimesheetStatuses.Declined,
			Approve = (short)TimesheetStatusManager.TimesheetStatuses.Approved
		}

		#endregion
	}
}
