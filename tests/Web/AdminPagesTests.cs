/*
 * Exercises the administration pages end to end by driving a WebSession as a browser would:
 * signing in, fetching pages, clicking buttons with form fields and posting back link buttons.
 * Every helper finds its target by a regular expression over session.Html. A list row is found by
 * a text it contains, and a link button's postback target is read from that row's __doPostBack
 * call. Data is made either through the pages or directly through the business managers. Results
 * are checked by the page's alert text, by the presence or absence of a row, or by reading back
 * through the managers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BusinessLogicLayer;
using BusinessLogicLayer.Utilities;
using Tests.BusinessLogic;
using Xunit;

namespace Tests.Web
{
	/// <summary>The administration pages, driven as a browser would by the seeded administrator and by a manager.</summary>
	public class AdminPagesTests
	{
		/// <summary>
		/// Prefix joined to page names to form site-relative paths for session.Get.
		/// </summary>
		const string Admin = "Secure/Admin/";

		/// <summary>
		/// The defaults sign in as the seeded administrator; PublicPagesTests shows that account
		/// landing on Secure/Default.aspx.
		/// </summary>
		static WebSession SignedIn(string email = "admin@example.com", string password = "password")
		{
			var session = new WebSession();
			session.SignIn(email, password);
			return session;
		}

		/// <summary>Signs in a new activated user of the given role in a new organisation.</summary>
		static WebSession InOrganisation(CommonConstants.Roles role, out int organisationId, out string key)
		{
			// Employee id, e-mail and names all derive from one unique key, which is returned so
			// callers can build codes and search texts tied to this user.
			organisationId = TestData.Organisation();
			key = TestData.Unique();
			long userId = UserManager.Instance.AddUser("E" + key, TestData.GenderId, (short)role, "First" + key, "Sur" + key,
				key + "@example.com", TestData.Password, organisationId, null);
			// The new user is activated before signing in, since a deactivated account gets its
			// own refusal message (see PublicPagesTests).
			UserManager.Instance.ActivateUser(userId);
			return SignedIn(key + "@example.com", TestData.Password);
		}

		/// <summary>
		/// Turns alternating name, value arguments into form fields; Fields("CodeTextBox", "J1",
		/// "NameTextBox", "Job") gives two entries. A repeated name keeps the later value, and an
		/// odd count throws IndexOutOfRangeException on the last, unpaired name.
		/// </summary>
		static Dictionary<string, string> Fields(params string[] pairs)
		{
			var fields = new Dictionary<string, string>();
			for (int i = 0; i < pairs.Length; i += 2) fields[pairs[i]] = pairs[i + 1];
			return fields;
		}

		static string Row(WebSession session, string text)
		{
			// Matches each row lazily from <tr> to the next </tr>, with Singleline so a row may
			// span lines, and returns the first row whose markup contains the text. It returns
			// null when no row does, which tests use to prove a row is gone. The whole markup is
			// searched, so a text such as "<td>Administrator</td>" can pin the match to one cell.
			return Regex.Matches(session.Html, "<tr>.*?</tr>", RegexOptions.Singleline).Cast<Match>()
				.Select(m => m.Value).FirstOrDefault(row => row.Contains(text));
		}

		/// <summary>Clicks the link button of the list row that shows the text.</summary>
		static void RowClick(WebSession session, string text, string linkButton)
		{
			// The row holds each postback call with encoded quotes, as
			// __doPostBack(&#39;...$DeleteLinkButton&#39;. The group captures the control's full
			// name up to and including $linkButton, and that name is posted back. When no row
			// matches, Row returns null and Regex.Match throws ArgumentNullException.
			session.PostBack(Regex.Match(Row(session, text), @"__doPostBack\(&#39;([^&]*\$" + linkButton + ")&#39;").Groups[1].Value);
		}

		/// <summary>Disables the list row that shows the text, then enables it again.</summary>
		static void DisableAndEnable(WebSession session, string text)
		{
			// Each click returns a new page, so the row is looked up afresh; the swapped button
			// name in it shows the state flipped.
			RowClick(session, text, "DisableLinkButton");
			Assert.Contains("EnableLinkButton", Row(session, text));
			RowClick(session, text, "EnableLinkButton");
			Assert.Contains("DisableLinkButton", Row(session, text));
		}

		/// <summary>Posts a drop-down list back as its AutoPostBack does.</summary>
		static void Choose(WebSession session, string list, string value)
		{
			// The list's full posted name, ending in $list, is found in the page and used as the
			// event target. The chosen value is sent under the short name, as the Click calls in
			// this class also do.
			session.PostBack(Regex.Match(session.Html, "name=\"([^\"]*\\$" + list + ")\"").Groups[1].Value, Fields(list, value));
		}

		static string Alert(WebSession session)
		{
			// Captures the text of the first alert('...'); in the page, leaving out a trailing \n
			// escape. For example, alert('The user has been created.\n'); gives "The user has been
			// created.". It gives an empty string when the page has no alert.
			return Regex.Match(session.Html, @"alert\('(.*?)(\\n)?'\);").Groups[1].Value;
		}

		[Fact]
		public void OrganisationCreateListDisableEnableJobCodesDelete()
		{
			var session = SignedIn();
			session.Get(Admin + "CreateOrganisation.aspx");
			// An empty name is refused with a validation summary item before any valid create is
			// tried.
			session.Click("CreateOrganisationButton", Fields("NameTextBox", ""));
			Assert.Contains("<li>A name must be entered</li>", session.Html);

			string name = "Org " + TestData.Unique();
			session.Click("CreateOrganisationButton", Fields("NameTextBox", name));
			Assert.Equal("The organisation has been created.", Alert(session));

			session.Get(Admin + "Organisations.aspx");
			// The organisation's own row is found by its unique name among all organisations.
			DisableAndEnable(session, name);

			// In use by a job code: the deletion is refused, and the job code link lists that code.
			int organisationId = OrganisationManager.Instance.GetOrganisations(null).Single(o => o.Name == name).OrganisationId;
			string code = "J" + TestData.Unique();
			long jobCodeId = JobCodeManager.Instance.AddJobCode(code, "Job", organisationId);
			// While that job code exists, the delete is refused.
			RowClick(session, name, "DeleteLinkButton");
			Assert.Equal("The organisation could not be deleted.", Alert(session));
			RowClick(session, name, "JobCodesLinkButton");
			Assert.Contains("JobCodes.aspx?Request=", session.Url.ToString());
			Assert.NotNull(Row(session, code));

			// Once the job code is removed, the organisation page is reloaded, because the session
			// now shows the job codes list, and the same delete succeeds.
			JobCodeManager.Instance.DeleteJobCode(jobCodeId);
			session.Get(Admin + "Organisations.aspx");
			RowClick(session, name, "DeleteLinkButton");
			Assert.Null(Row(session, name));
		}

		[Fact]
		public void JobCodeCreateFilterDisableEnableDelete()
		{
			int organisationId = TestData.Organisation();
			string code = "J" + TestData.Unique();
			var session = SignedIn();
			session.Get(Admin + "CreateJobCode.aspx");
			// The administrator's create form has an organisation list, so the code is placed in
			// the new organisation.
			session.Click("CreateJobCodeButton", Fields("OrganisationList", organisationId.ToString(), "CodeTextBox", code, "NameTextBox", "Job"));
			Assert.Equal("The job code has been created.", Alert(session));

			session.Get(Admin + "JobCodes.aspx");
			// The search filters to that organisation so the new code's row is on the page.
			session.Click("SearchButton", Fields("OrganisationList", organisationId.ToString()));
			DisableAndEnable(session, code);
			RowClick(session, code, "DeleteLinkButton");
			Assert.Null(Row(session, code));
		}

		[Fact]
		public void ManagerCreatesAndListsJobCodesOfOwnOrganisationOnly()
		{
			var session = InOrganisation(CommonConstants.Roles.Manager, out int organisationId, out string key);
			session.Get(Admin + "CreateJobCode.aspx");
			// A manager's create page has no organisation list, yet the code still shows in the
			// manager's own list below.
			Assert.DoesNotContain("OrganisationList", session.Html);
			session.Click("CreateJobCodeButton", Fields("CodeTextBox", "J" + key, "NameTextBox", "Job"));
			Assert.Equal("The job code has been created.", Alert(session));

			// A code made in a different organisation must not appear in the manager's list.
			JobCodeManager.Instance.AddJobCode("X" + key, "Job", TestData.Organisation());
			session.Get(Admin + "JobCodes.aspx");
			Assert.NotNull(Row(session, "J" + key));
			Assert.Null(Row(session, "X" + key));
		}

		[Fact]
		public void ActivityCreateListDisableEnableDelete()
		{
			int organisationId = TestData.Organisation();
			long jobCodeId = JobCodeManager.Instance.AddJobCode("J" + TestData.Unique(), "Job", organisationId);
			string code = "A" + TestData.Unique();
			var session = SignedIn();
			session.Get(Admin + "CreateActivity.aspx");
			// The organisation is posted back as its drop-down does before the job code is sent
			// with the create click, the same order a browser follows.
			Choose(session, "OrganisationList", organisationId.ToString());
			session.Click("CreateActivityButton", Fields("JobCodeList", jobCodeId.ToString(), "CodeTextBox", code, "NameTextBox", "Activity"));
			Assert.Equal("The activity has been created.", Alert(session));

			session.Get(Admin + "Activities.aspx");
			Choose(session, "OrganisationList", organisationId.ToString());
			session.Click("SearchButton", Fields("JobCodeList", jobCodeId.ToString()));
			DisableAndEnable(session, code);
			RowClick(session, code, "DeleteLinkButton");
			Assert.Null(Row(session, code));
		}

		[Fact]
		public void ManagerCreatesActivityForJobCodeOfOwnOrganisation()
		{
			var session = InOrganisation(CommonConstants.Roles.Manager, out int organisationId, out string key);
			long jobCodeId = JobCodeManager.Instance.AddJobCode("J" + key, "Job", organisationId);
			session.Get(Admin + "CreateActivity.aspx");
			// A manager's page posts no organisation, only the job code of the manager's own
			// organisation.
			session.Click("CreateActivityButton", Fields("JobCodeList", jobCodeId.ToString(), "CodeTextBox", "A" + key, "NameTextBox", "Activity"));
			Assert.Equal("The activity has been created.", Alert(session));

			session.Get(Admin + "Activities.aspx");
			session.Click("SearchButton", Fields("JobCodeList", jobCodeId.ToString()));
			Assert.NotNull(Row(session, "A" + key));
		}

		[Fact]
		public void UserCreateFilterEditAndBadEmail()
		{
			// Two organisations, each with an approver. The first is used to create the user and
			// the second to move the user during the edit.
			int organisationId = TestData.Organisation();
			long approverId = TestData.User(organisationId, null);
			string approver = UserManager.Instance.GetUser(approverId).Firstname;
			int otherId = TestData.Organisation();
			long otherApproverId = TestData.User(otherId, null);
			string key = TestData.Unique();
			var form = Fields("EmployeeIdTextBox", "E" + key, "GenderList", "2", "RoleList", "3", "EmailTextBox", key + "@example.com",
				"FirstnameTextBox", "First" + key, "SurnameTextBox", "Sur" + key, "ApproverList", approverId.ToString());
			var session = SignedIn();
			session.Get(Admin + "CreateUser.aspx");
			Choose(session, "OrganisationList", organisationId.ToString());
			// After the organisation post back, the approver's first name appears on the page.
			Assert.Contains(approver, session.Html);
			session.Click("CreateUserButton", form);
			Assert.Equal("The user has been created.", Alert(session));
			// The same form with only the e-mail changed is refused.
			form["EmailTextBox"] = "not an e-mail";
			session.Click("CreateUserButton", form);
			Assert.Equal("The user could not be created.", Alert(session));

			session.Get(Admin + "Users.aspx");
			var filter = Fields("UserTextBox", key, "GenderList", "2", "RoleList", "3", "OrganisationList", organisationId.ToString(), "ApproverTextBox", approver);
			session.Click("SearchButton", filter);
			Assert.NotNull(Row(session, key + "@example.com"));
			// Changing only the gender filter from 2 to 1 drops the row, so the gender filter
			// takes effect.
			filter["GenderList"] = "1";
			session.Click("SearchButton", filter);
			Assert.Null(Row(session, key + "@example.com"));

			// The edit link carries the user in the encrypted Request; a new organisation refills the approvers.
			filter["GenderList"] = "2";
			session.Click("SearchButton", filter);
			// The edit link's href is taken from the user's row, and &amp; is decoded to & before
			// the GET.
			session.Get(Admin + Regex.Match(Row(session, key), "href=\"([^\"]*EditUser[^\"]*)\"").Groups[1].Value.Replace("&amp;", "&"));
			Assert.Contains("First" + key, session.Html);
			Choose(session, "OrganisationList", otherId.ToString());
			// Only the options inside the approver select are checked. After the post back they
			// hold the other organisation's approver and not the first one.
			string approvers = Regex.Match(session.Html, "<select[^>]*ApproverList[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
			Assert.Contains("value=\"" + otherApproverId + "\"", approvers);
			Assert.DoesNotContain("value=\"" + approverId + "\"", approvers);
			session.Click("UpdateUserButton", Fields("ApproverList", otherApproverId.ToString(), "SurnameTextBox", "New" + key));
			Assert.Equal("The user has been updated.", Alert(session));
			var user = UserManager.Instance.GetUser(key + "@example.com");
			// Organisation, approver and surname are compared together in one assert.
			Assert.Equal(new object[] { otherId, otherApproverId, "New" + key }, new object[] { user.OrganisationId, user.ApproverUserId, user.Surname });
		}

		[Fact]
		public void UserActivateEnableResetPasswordMimicDelete()
		{
			string key = TestData.Unique();
			string email = key + "@example.com";
			// The user is added with no organisation and is not activated, so the row first offers
			// ActivateLinkButton.
			UserManager.Instance.AddUser("E" + key, TestData.GenderId, (short)CommonConstants.Roles.Standard, "First" + key, "Sur" + key,
				email, TestData.Password, null, null);
			var session = SignedIn();
			session.Get(Admin + "Users.aspx");
			session.Click("SearchButton", Fields("UserTextBox", key));
			RowClick(session, email, "ActivateLinkButton");
			Assert.Contains("DeactivateLinkButton", Row(session, email));
			RowClick(session, email, "DisableLinkButton");
			Assert.Contains("EnableLinkButton", Row(session, email));
			RowClick(session, email, "EnableLinkButton");
			RowClick(session, email, "DeactivateLinkButton");
			Assert.Contains("ActivateLinkButton", Row(session, email));
			// The user is left activated and enabled before the password reset and the mimic.
			RowClick(session, email, "ActivateLinkButton");

			RowClick(session, email, "ResetPasswordLinkButton");
			// The new password is the first run of non-space characters after "The new password
			// is" in the alert. It is proved by signing in with it in a separate session.
			string password = Regex.Match(Alert(session), @"The new password is (\S+)").Groups[1].Value;
			Assert.NotEqual("", password);
			Assert.EndsWith("Secure/Default.aspx", SignedIn(email, password).Url.AbsolutePath);

			// Mimic continues as the chosen user, who may not open the administration pages.
			RowClick(session, email, "MimicLinkButton");
			Assert.Contains(email, session.Html);
			session.Get(Admin + "Users.aspx");
			Assert.EndsWith("Secure/Default.aspx", session.Url.AbsolutePath);

			// The first session now acts as the mimicked user, so a new administrator session is
			// needed for the delete.
			session = SignedIn();
			session.Get(Admin + "Users.aspx");
			session.Click("SearchButton", Fields("UserTextBox", key));
			RowClick(session, email, "DeleteLinkButton");
			Assert.Null(Row(session, email));
		}

		[Fact]
		public void ActionsOnRowsDeletedMeanwhileAreReported()
		{
			// Both lists are loaded before the deletions, so their rows still carry postback
			// targets for rows that no longer exist.
			long userId = TestData.User(null, null);
			string email = UserManager.Instance.GetUser(userId).Email;
			int organisationId = TestData.Organisation();
			string name = OrganisationManager.Instance.GetOrganisation(organisationId).Name;
			var users = SignedIn();
			users.Get(Admin + "Users.aspx");
			users.Click("SearchButton", Fields("UserTextBox", email));
			var organisations = SignedIn();
			organisations.Get(Admin + "Organisations.aspx");
			UserManager.Instance.DeleteUser(userId);
			OrganisationManager.Instance.DeleteOrganisation(organisationId);

			// Each action on the deleted user reports failure in an alert rather than succeeding.
			foreach (string linkButton in new[] { "DeactivateLinkButton", "DisableLinkButton" })
			{
				RowClick(users, email, linkButton);
				Assert.Equal("The user could not be updated.", Alert(users));
			}
			RowClick(users, email, "ResetPasswordLinkButton");
			Assert.Equal("The password could not be reset.", Alert(users));
			RowClick(organisations, name, "DisableLinkButton");
			Assert.Equal("The organisation could not be updated.", Alert(organisations));
		}

		[Fact]
		public void ManagerCreatesUserInOwnOrganisationWithoutManagerRole()
		{
			var session = InOrganisation(CommonConstants.Roles.Manager, out int organisationId, out string key);
			session.Get(Admin + "CreateUser.aspx");
			Assert.DoesNotContain("OrganisationList", session.Html);
			// The Manager option is absent from the role list for a manager.
			Assert.DoesNotContain("value=\"2\">Manager", session.Html);
			session.Click("CreateUserButton", Fields("EmployeeIdTextBox", "N" + key, "GenderList", "1", "RoleList", "3",
				"EmailTextBox", "n" + key + "@example.com", "FirstnameTextBox", "First", "SurnameTextBox", "Sur"));
			Assert.Equal("The user has been created.", Alert(session));
			// With no organisation posted, the created user still belongs to the manager's
			// organisation.
			Assert.Equal(organisationId, UserManager.Instance.GetUser("n" + key + "@example.com").OrganisationId);

			session.Get(Admin + "Users.aspx");
			session.Click("SearchButton", Fields("UserTextBox", key));
			session.Get(Admin + Regex.Match(Row(session, "n" + key), "href=\"([^\"]*EditUser[^\"]*)\"").Groups[1].Value.Replace("&amp;", "&"));
			// Posting an update without any organisation keeps the user in the manager's
			// organisation.
			session.Click("UpdateUserButton", Fields("SurnameTextBox", "New"));
			Assert.Equal("The user has been updated.", Alert(session));
			Assert.Equal(organisationId, UserManager.Instance.GetUser("n" + key + "@example.com").OrganisationId);
		}

		[Fact]
		public void RoleCreateDeleteAndInUseRefusedAndTimesheetStatusCreate()
		{
			// Random.Next excludes its upper bound, so the id lies in 1000 to 31999. The same id
			// is used for both the role and the timesheet status.
			short id = (short)new Random().Next(1000, 32000);
			string name = "Role " + TestData.Unique();
			var session = SignedIn();
			session.Get(Admin + "CreateRole.aspx");
			session.Click("CreateRoleButton", Fields("IdTextBox", id.ToString(), "NameTextBox", name));
			Assert.Equal("The role has been created.", Alert(session));

			session.Get(Admin + "Roles.aspx");
			// The seeded Administrator role is matched by its exact cell, and its delete is
			// refused.
			RowClick(session, "<td>Administrator</td>", "DeleteLinkButton");
			Assert.Equal("The role could not be deleted.", Alert(session));
			RowClick(session, name, "DeleteLinkButton");
			Assert.Null(Row(session, name));

			session.Get(Admin + "CreateTimesheetStatus.aspx");
			session.Click("CreateTimesheetStatusButton", Fields("IdTextBox", id.ToString(), "NameTextBox", "Status " + id));
			Assert.Equal("The timesheet status has been created.", Alert(session));
			// The status is removed through the manager; this test deletes it directly rather than
			// through a page.
			TimesheetStatusManager.Instance.DeleteTimesheetStatus(id);
		}

		[Fact]
		public void StandardUserIsSentToSecureHome()
		{
			var session = InOrganisation(CommonConstants.Roles.Standard, out int organisationId, out string key);
			// Each administration page, including EditUser with no Request, sends a standard user
			// to the secure home page.
			foreach (string page in new[] { "Default", "Users", "CreateUser", "EditUser", "Organisations", "CreateOrganisation", "JobCodes",
				"CreateJobCode", "Activities", "CreateActivity", "Roles", "CreateRole", "CreateTimesheetStatus" })
			{
				session.Get(Admin + page + ".aspx");
				Assert.EndsWith("Secure/Default.aspx", session.Url.AbsolutePath);
			}
		}
	}
}
