/*
 * Drives the weekly timesheet page, the timesheets list and change password through WebSession.
 * xUnit makes a new instance for each test, so the constructor gives every test its own
 * organisation, job code, two activities, approver and user. Form fields are posted under their
 * full control names, found with Names, and the first row's names are used for entries and
 * actions. The stored state is read back through TimesheetManager for the week ending WeekEnd. The
 * approval mails are read from the SMTP receiver's log, and their links are opened by the next
 * session.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using BusinessLogicLayer;
using Tests.BusinessLogic;
using Xunit;

namespace Tests.Web
{
	/// <summary>
	/// The weekly timesheet, the timesheets list and change password, used over HTTP as a browser
	/// does. Each test makes an organisation with a job code of two activities, an approver and a
	/// user whose approver that is.
	/// </summary>
	public class TimesheetPagesTests
	{
		readonly int organisationId;
		readonly long activityId, approverId, userId;

		public TimesheetPagesTests()
		{
			organisationId = TestData.Organisation();
			long jobCodeId = JobCodeManager.Instance.AddJobCode("J" + TestData.Unique(), "Job", organisationId);
			activityId = ActivityManager.Instance.AddActivity(jobCodeId, "A" + TestData.Unique(), "Activity");
			ActivityManager.Instance.AddActivity(jobCodeId, "B" + TestData.Unique(), "Activity");
			approverId = TestData.User(organisationId, null);
			userId = TestData.User(organisationId, approverId);
		}

		/// <summary>The Friday that ends the current week (Saturday to Friday).</summary>
		static DateTime WeekEnd
		{
			// Days to the next Friday, counting today when today is a Friday. On a Wednesday (3)
			// it is (5-3+7)%7 = 2, and on a Saturday (6) it is (5-6+7)%7 = 6, the Friday after.
			get { return DateTime.Today.AddDays(((int)DayOfWeek.Friday - (int)DateTime.Today.DayOfWeek + 7) % 7); }
		}

		static string Email(long id)
		{
			return UserManager.Instance.GetUser(id).Email;
		}

		static WebSession SignIn(long id, string path = "Secure/Timesheet.aspx")
		{
			var session = new WebSession();
			session.SignIn(Email(id), TestData.Password);
			// Opens the given page after signing in, by default the current week's timesheet.
			session.Get(path);
			return session;
		}

		/// <summary>The posted names of the fields whose names end with $key, in page order.</summary>
		static List<string> Names(WebSession session, string key)
		{
			var names = new List<string>();
			// The $ in the pattern anchors key to the last segment of the name, so "MonTextBox"
			// does not match "MonInTextBox".
			foreach (Match m in Regex.Matches(session.Html, "name=\"([^\"]*\\$" + key + ")\""))
				names.Add(m.Groups[1].Value);
			return names;
		}

		static short Status(long ownerId)
		{
			// Reads the stored status of the owner's timesheet for the current week.
			return TimesheetManager.Instance.GetTimesheet(ownerId, WeekEnd).TimesheetStatusId;
		}

		/// <summary>Enters Monday's times and hours in the first rows and posts the given action.</summary>
		static void Enter(WebSession session, string inTime, string outTime, string hours, string action)
		{
			// Every name uses index 0, so the entries go into the first attendance row and the
			// first activity row. The action is sent as the value of the status list with the
			// first submit button.
			session.Click(Names(session, "SubmitButton")[0], new Dictionary<string, string> {
				{ Names(session, "MonInTextBox")[0], inTime }, { Names(session, "MonOutTextBox")[0], outTime },
				{ Names(session, "MonTextBox")[0], hours }, { Names(session, "DescriptionTextBox")[0], "Work done" },
				{ Names(session, "TimesheetStatusList")[0], action } });
		}

		static void Act(WebSession session, string action)
		{
			// Posts only the status list's action, leaving the timesheet's contents as they are on
			// the page.
			session.Click(Names(session, "SubmitButton")[0], new Dictionary<string, string> { { Names(session, "TimesheetStatusList")[0], action } });
		}

		/// <summary>Waits for a mail to the address at the SMTP receiver and returns the link it carries.</summary>
		static string MailLink(string to, string subject)
		{
			string log = ConfigurationManager.AppSettings["SmtpLog"];
			for (int i = 0; i < 100; i++)
			{
				// Soft line breaks (= at a line end) are removed so a link wrapped across lines
				// joins up again, and =3D is then turned back into =. The match lazily takes the
				// first mail to the address with the subject and the first Timesheet.aspx?Request
				// link after it. Polling stops after about ten seconds with an exception.
				string text = File.Exists(log) ? File.ReadAllText(log).Replace("=\r\n", "").Replace("=\n", "") : "";
				var m = Regex.Match(text, "To: [^\\n]*" + Regex.Escape(to) + "[\\s\\S]*?Subject: " + subject + "[\\s\\S]*?(http\\S*Timesheet\\.aspx\\?Request=\\S*)");
				if (m.Success)
					return m.Groups[1].Value.Replace("=3D", "=");
				Thread.Sleep(100);
			}
			throw new Exception("no mail to " + to);
		}

		[Fact]
		public void EnteredWeekIsRoundedSummedAndSavedAsDraft()
		{
			var session = SignIn(userId);
			Assert.Single(Names(session, "SatInTextBox"));
			Assert.Single(Names(session, "ActivityList"));

			// Monday from 0807 to 1653 with 9 activity hours; the page shows these back as 0800,
			// 1700 and 9.00, with a Monday total of 9.
			Enter(session, "0807", "1653", "9", "Save");

			Assert.Contains("Request=", session.Url.Query);
			Assert.Contains("value=\"0800\"", session.Html);
			Assert.Contains("value=\"1700\"", session.Html);
			Assert.Contains("value=\"9.00\"", session.Html);
			Assert.Matches("id=\"[^\"]*MonAttendanceSum\"[^>]*>9<", session.Html);
			// After Save the page carries a Request query, the status is 1 and the form stays
			// editable.
			Assert.Equal(1, Status(userId));
			Assert.DoesNotContain("readonly", session.Html);
			Assert.Single(Names(session, "SubmitButton"));

			// minutes past 59 are flagged as no time
			session.Click(Names(session, "AddAttendanceRowButton")[0], new Dictionary<string, string> { { Names(session, "MonInTextBox")[0], "0875" } });
			Assert.Matches("value=\"0875\"[^>]*class=\"InOutTextboxError\"", session.Html);
		}

		[Fact]
		public void RowsAreAddedAndRemovedAndJobCodeRefillsActivities()
		{
			long otherJobCodeId = JobCodeManager.Instance.AddJobCode("K" + TestData.Unique(), "Other", organisationId);
			long otherActivityId = ActivityManager.Instance.AddActivity(otherJobCodeId, "C" + TestData.Unique(), "Other");
			long emptyJobCodeId = JobCodeManager.Instance.AddJobCode("L" + TestData.Unique(), "Empty", organisationId);
			var session = SignIn(userId);

			// Removing the second attendance row leaves one.
			session.Click(Names(session, "AddAttendanceRowButton")[0]);
			Assert.Equal(2, Names(session, "SatInTextBox").Count);
			session.Click(Names(session, "RemoveAttendanceRowButton")[1]);
			Assert.Single(Names(session, "SatInTextBox"));

			session.Click(Names(session, "AddActivityRowButton")[0]);
			Assert.Equal(2, Names(session, "ActivityList").Count);
			var jobCodeList = Names(session, "JobCodeList")[1];
			// Posting the new row's job code list back refills that row's activities with the
			// other job code's activity.
			session.PostBack(jobCodeList, new Dictionary<string, string> { { jobCodeList, otherJobCodeId.ToString() } });
			Assert.Contains("value=\"" + otherActivityId + "\"", session.Html);
			session.Click(Names(session, "RemoveActivityRowButton")[0]);
			Assert.Single(Names(session, "ActivityList"));

			// a job code without activities leaves the row without one
			jobCodeList = Names(session, "JobCodeList")[0];
			// A job code with no activities still returns status 200, and the row is kept.
			session.PostBack(jobCodeList, new Dictionary<string, string> { { jobCodeList, emptyJobCodeId.ToString() } });
			Assert.Equal(200, session.Status);
			Assert.Single(Names(session, "ActivityList"));
		}

		[Fact]
		public void MismatchedAndEmptyWeeksAreNotSubmitted()
		{
			var session = SignIn(userId);
			// 0800 to 1700 gives 9 hours of attendance against 8 activity hours, so the submit is
			// refused with the sum error class.
			Enter(session, "0800", "1700", "8", "Submit");
			Assert.Contains("The timesheet could not be submitted.", session.Html);
			Assert.Contains("SumErrorClassName", session.Html);

			session = SignIn(userId);
			// A submit with nothing entered stores no timesheet.
			Act(session, "Submit");
			Assert.Contains("At least one attendance and one activity must be entered.", session.Html);
			Assert.Null(TimesheetManager.Instance.GetTimesheet(userId, WeekEnd));
		}

		[Fact]
		public void SubmittedWeekIsReadOnlyAndApprovedFromTheMailedLink()
		{
			var session = SignIn(userId);
			Enter(session, "0800", "1700", "9", "Submit");
			// Submitting sets status 2 and makes the form read-only with no submit button.
			Assert.Equal(2, Status(userId));
			Assert.Contains("readonly", session.Html);
			Assert.Empty(Names(session, "SubmitButton"));

			// The approver opens the link from the mail; MailLink also throws if no such mail
			// arrives.
			var approver = SignIn(approverId, MailLink(Email(approverId), "Timesheet waiting for approval"));
			Assert.Contains("value=\"Approve\"", approver.Html);
			Assert.Contains("value=\"Decline\"", approver.Html);
			Act(approver, "Approve");
			// Approving sets status 4, and the user is then mailed.
			Assert.Equal(4, Status(userId));
			MailLink(Email(userId), "Timesheet approved");
		}

		[Fact]
		public void DeclinedWeekIsMailedAndResubmitted()
		{
			var session = SignIn(userId);
			Enter(session, "0800", "1700", "9", "Submit");
			var approver = SignIn(approverId, MailLink(Email(approverId), "Timesheet waiting for approval"));
			Act(approver, "Decline");
			// Declining sets status 3. The user reopens the week from the declined mail and
			// submits again, which sets status 2.
			Assert.Equal(3, Status(userId));

			session = SignIn(userId, MailLink(Email(userId), "Timesheet declined"));
			Act(session, "Submit");
			Assert.Equal(2, Status(userId));
		}

		[Fact]
		public void BackAndForwardMoveAWeekAndOpenTheSavedOne()
		{
			var session = SignIn(userId);
			Enter(session, "0800", "1700", "9", "Save");

			session.Click(Names(session, "BackButton")[0]);
			// The previous week shows its Friday as dd/MM/yyyy and holds none of the saved times.
			Assert.Contains(WeekEnd.AddDays(-7).ToString("dd/MM/yyyy"), session.Html);
			Assert.DoesNotContain("value=\"0800\"", session.Html);
			session.Click(Names(session, "ForwardButton")[0]);
			Assert.Contains("Request=", session.Url.Query);
			Assert.Contains("value=\"0800\"", session.Html);
		}

		[Fact]
		public void OutsidersSeeNoOrganisationOrNothing()
		{
			var session = SignIn(TestData.User(null, null));
			// A user with no organisation sees the no-organisation section and no timesheet.
			Assert.Contains("NoOrganisationSection", session.Html);
			Assert.DoesNotContain("TimesheetSection", session.Html);

			session = SignIn(userId);
			Enter(session, "0800", "1700", "9", "Save");
			// A user of another organisation opens the saved week's own URL and sees neither
			// section.
			var outsider = SignIn(TestData.User(TestData.Organisation(), null), session.Url.PathAndQuery.TrimStart('/'));
			Assert.DoesNotContain("NoOrganisationSection", outsider.Html);
			Assert.DoesNotContain("TimesheetSection", outsider.Html);
		}

		/// <summary>Follows the first link to a timesheet on the page; false when there is none.</summary>
		static bool OpenListedTimesheet(WebSession session)
		{
			// Takes the first timesheet link on the page, decodes it and resolves it against the
			// current URL before the GET.
			var link = Regex.Match(session.Html, "href=\"([^\"]*Timesheet\\.aspx\\?Request=[^\"]*)\"");
			if (link.Success)
				session.Get(new Uri(session.Url, WebUtility.HtmlDecode(link.Groups[1].Value)).ToString());
			return link.Success;
		}

		[Fact]
		public void TimesheetsListsOwnAndApprovedWeeks()
		{
			var session = SignIn(userId);
			Enter(session, "0800", "1700", "9", "Submit");
			session.Get("Secure/Timesheets.aspx");
			Assert.True(OpenListedTimesheet(session));
			Assert.Contains("value=\"0800\"", session.Html);

			var approver = SignIn(approverId, "Secure/Default.aspx");
			var views = Regex.Matches(approver.Html, "href=\"([^\"]*Timesheets\\.aspx\\?Request=[^\"]*)\"");
			// The approver's home page has two list links. The first list offers nothing to open;
			// the second shows the user's timesheet with the approve action.
			Assert.Equal(2, views.Count);
			approver.Get(new Uri(approver.Url, WebUtility.HtmlDecode(views[0].Groups[1].Value)).ToString());
			Assert.False(OpenListedTimesheet(approver));
			approver.Get(new Uri(approver.Url, WebUtility.HtmlDecode(views[1].Groups[1].Value)).ToString());
			Assert.Contains(UserManager.Instance.GetUser(userId).FullName, approver.Html);
			Assert.True(OpenListedTimesheet(approver));
			Assert.Contains("value=\"Approve\"", approver.Html);

			// a request that names no timesheet leads to the list
			approver.Get("Secure/Timesheet.aspx" + new Uri(approver.Url, WebUtility.HtmlDecode(views[1].Groups[1].Value)).Query);
			Assert.EndsWith("Secure/Timesheets.aspx", approver.Url.AbsolutePath);
		}

		[Fact]
		public void PasswordIsChangedOnlyWithTheOldOneAndMatchingNewOnes()
		{
			var session = SignIn(userId, "Secure/ChangePassword.aspx");
			// Posts the three password boxes and returns what Click returns, which the asserts
			// search for the page's message.
			Func<string, string, string, string> change = (old, password, confirm) => session.Click("ChangePasswordButton", new Dictionary<string, string> {
				{ "OldPasswordTextbox", old }, { "NewPasswordTextbox", password }, { "ConfirmNewPasswordTextbox", confirm } });

			// The mismatch and the wrong old password are tried first, so the password is still
			// TestData.Password when the valid change is made.
			Assert.Contains("The new passwords do not match.", change(TestData.Password, "newpass1", "newpass2"));
			Assert.Contains("The old password is incorrect.", change("wrong1", "newpass1", "newpass1"));
			Assert.Contains("Your password has been changed.", change(TestData.Password, "newpass1", "newpass1"));

			var again = new WebSession();
			again.SignIn(Email(userId), "newpass1");
			Assert.Contains("Secure/Default.aspx", again.Url.AbsolutePath);
		}
	}
}
