using System;
using BusinessLogicLayer;
using BusinessLogicLayer.Utilities;

namespace Tests.BusinessLogic
{
	/// <summary>
	/// Rows with unique names for the business layer tests, which run again and again against the
	/// same database beside the web tests.
	/// </summary>
	static class TestData
	{
		public const string Password = "secret1";

		public const byte GenderId = 1;

		/// <summary>A Friday. Every test makes its own users, so their timesheets never meet.</summary>
		public static readonly DateTime WeekEnd = new DateTime(2026, 12, 11);

		public static string Unique()
		{
			return Guid.NewGuid().ToString("N").Substring(0, 10);
		}

		public static int Organisation()
		{
			return OrganisationManager.Instance.AddOrganisation("Org " + Unique());
		}

		/// <summary>An activated user whose e-mail is its unique key followed by @example.com.</summary>
		public static long User(int? organisationId, long? approverUserId)
		{
			string key = Unique();
			long userId = UserManager.Instance.AddUser("E" + key, GenderId, (short)CommonConstants.Roles.Standard,
				"First" + key, "Sur" + key, key + "@example.com", Password, organisationId, approverUserId);
			UserManager.Instance.ActivateUser(userId);
			return userId;
		}

		public static long Activity(int organisationId)
		{
			long jobCodeId = JobCodeManager.Instance.AddJobCode("J" + Unique(), "Job", organisationId);
			return ActivityManager.Instance.AddActivity(jobCodeId, "A" + Unique(), "Activity");
		}
	}
}
