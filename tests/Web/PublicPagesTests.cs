/*
 * Checks sign-in, sign-out, the public pages, the clock image and the signed-in home page through
 * WebSession. Mail sent by the site is checked by polling the SMTP receiver's log file, whose path
 * is the SmtpLog app setting. Links carrying a Request query are pulled from the HTML with a
 * regular expression, HTML-decoded and resolved against the current URL before they are fetched.
 * Users and organisations come from TestData, and all share TestData.Password.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using BusinessLogicLayer;
using Tests.BusinessLogic;
using Xunit;

namespace Tests.Web
{
	/// <summary>Sign-in, the public pages, the clock and the signed-in home page, used over HTTP as a browser does.</summary>
	public class PublicPagesTests
	{
		const string InvalidLogin = "Invalid user name or password.";

		static string Email(long id)
		{
			return UserManager.Instance.GetUser(id).Email;
		}

		static WebSession SignedIn(long id)
		{
			var session = new WebSession();
			session.SignIn(Email(id), TestData.Password);
			return session;
		}

		/// <summary>Waits until the SMTP receiver's log holds the text and returns the log.</summary>
		static string WaitForMail(string text)
		{
			// Rereads the whole log up to 100 times, 100 ms apart, so it waits about ten seconds.
			// A missing file counts as empty, and the method throws if the text never appears.
			string log = ConfigurationManager.AppSettings["SmtpLog"];
			for (int i = 0; i < 100; i++)
			{
				string all = File.Exists(log) ? File.ReadAllText(log) : "";
				if (all.Contains(text))
					return all;
				Thread.Sleep(100);
			}
			throw new Exception("no mail with " + text);
		}

		static List<string> Links(string html, string page)
		{
			var links = new List<string>();
			// Collects the href values of the form page?Request=... and decodes entities such as
			// &amp; so the links can be fetched as they stand.
			foreach (Match m in Regex.Matches(html, "href=\"([^\"]*" + page + "\\?Request=[^\"]+)\""))
				links.Add(WebUtility.HtmlDecode(m.Groups[1].Value));
			return links;
		}

		[Fact]
		public void SiteAddressShowsSignIn()
		{
			var session = new WebSession();
			session.Get("");
			Assert.Equal(200, session.Status);
			Assert.Contains("LoginInButton", session.Html);
			Assert.Contains("PasswordTextbox", session.Html);
		}

		[Fact]
		public void AdministratorLandsOnSecureHomeWithMenuAndSignsOut()
		{
			var session = new WebSession();
			session.SignIn("admin@example.com", "password");
			Assert.Equal("/Secure/Default.aspx", session.Url.AbsolutePath);
			Assert.Contains("Admin/Users.aspx", session.Html);
			Assert.Contains("admin@example.com", session.Html);

			// The sign-out control's postback target is found whether the quotes are written
			// plainly or as &#39;. A later visit to the secure page then lands on the sign-in
			// page.
			session.PostBack(Regex.Match(session.Html, @"__doPostBack\((?:'|&#39;)([^'&]*loginStatus[^'&]*)").Groups[1].Value);
			session.Get("Secure/Default.aspx");
			Assert.Equal("/Default.aspx", session.Url.AbsolutePath);
		}

		[Fact]
		public void WrongPasswordAndUnknownEmailAreRefused()
		{
			long userId = TestData.User(null, null);
			var session = new WebSession();
			session.SignIn(Email(userId), "wrong-" + TestData.Password);
			Assert.Contains(InvalidLogin, session.Html);
			Assert.Equal("/Default.aspx", session.Url.AbsolutePath);

			session.SignIn("nobody-" + TestData.Unique() + "@example.com", TestData.Password);
			Assert.Contains(InvalidLogin, session.Html);
		}

		[Fact]
		public void DeactivatedUserGetsItsOwnMessage()
		{
			long userId = TestData.User(null, null);
			UserManager.Instance.DeactivateUser(userId);
			var session = SignedIn(userId);
			Assert.Contains("This account is disabled or has not been activated.", session.Html);
			Assert.Equal("/Default.aspx", session.Url.AbsolutePath);
		}

		[Fact]
		public void SignedOutVisitToSecurePageGoesToSignIn()
		{
			var session = new WebSession();
			session.Get("Secure/Default.aspx");
			Assert.Equal("/Default.aspx", session.Url.AbsolutePath);
			Assert.Contains("LoginInButton", session.Html);
		}

		[Fact]
		public void AnonymousContactMessageReachesMailReceiver()
		{
			var session = new WebSession();
			session.Get("ContactUs.aspx");
			// The value of the page's second option is used as the subject, and the log must show
			// it on the Subject line.
			string subject = Regex.Matches(session.Html, "<option value=\"([^\"]*)\"")[1].Groups[1].Value;
			string text = "Hello " + TestData.Unique();
			session.Click("SendMessageButton", new Dictionary<string, string> {
				{ "SubjectList", subject }, { "MessageTextBox", text }, { "EmailTextBox", "sender@example.com" } });

			string log = WaitForMail(text);
			Assert.Contains("sender@example.com", log);
			Assert.Contains("Subject: " + subject, log);
		}

		[Fact]
		public void SignedInContactMessageIsSentAsTheUser()
		{
			long userId = TestData.User(null, null);
			var session = SignedIn(userId);
			session.Get("ContactUs.aspx");
			// A signed-in user gets no e-mail box. The From line must hold the user's own e-mail,
			// ahead of the message text.
			Assert.DoesNotContain("EmailTextBox", session.Html);
			string text = "Signed in " + TestData.Unique();
			session.Click("SendMessageButton", new Dictionary<string, string> {
				{ "SubjectList", Regex.Matches(session.Html, "<option value=\"([^\"]*)\"")[2].Groups[1].Value }, { "MessageTextBox", text } });

			Assert.Matches("From: [^\\n]*" + Regex.Escape(Email(userId)) + "[\\s\\S]*" + text, WaitForMail(text));
		}

		[Fact]
		public void ClockIsAGifImage()
		{
			var session = new WebSession();
			session.Get("Clock.aspx");
			Assert.Equal(200, session.Status);
			Assert.StartsWith("GIF8", session.Html);

			// the hands turn about the centre inside the dial, so the ring around it stays whole
			byte[] gif = new WebClient().DownloadData(ConfigurationManager.AppSettings["SiteUrl"] + "Clock.aspx");
			using (var clock = new Bitmap(new MemoryStream(gif)))
			{
				// The reference colour is sampled at the bottom of the dial. Every pixel whose
				// whole-number distance from the centre lies in radius-8 to radius-2 must match
				// it; a 100-pixel-wide image gives radius 50 and a band of 42 to 48.
				int radius = clock.Width / 2;
				Color ring = clock.GetPixel(radius, clock.Height - 3);
				for (int x = 0; x < clock.Width; x++)
					for (int y = 0; y < clock.Height; y++)
					{
						int distance = (int)Math.Sqrt((x - radius) * (x - radius) + (y - radius) * (y - radius));
						if (distance >= radius - 8 && distance <= radius - 2)
							Assert.Equal(ring, clock.GetPixel(x, y));
					}
			}
		}

		[Fact]
		public void HomePageListsOwnAndAwaitingTimesheetsAndTheirLinksOpen()
		{
			int organisationId = TestData.Organisation();
			TestData.Activity(organisationId);
			long approverId = TestData.User(organisationId, null);
			long userId = TestData.User(organisationId, approverId);

			var user = SignedIn(userId);
			Assert.Empty(Links(user.Html, "Timesheet.aspx"));
			// With no timesheets the home page shows two Blank cells; once a timesheet awaits
			// approval, one is left and a timesheet link appears.
			Assert.Equal(2, Regex.Matches(user.Html, "class=\"Blank\"").Count);

			TimesheetManager.Instance.AddTimesheet(userId, (short)TimesheetStatusManager.TimesheetStatuses.AwaitingApproval, TestData.WeekEnd);
			user.Get("Secure/Default.aspx");
			Assert.Single(Links(user.Html, "Timesheet.aspx"));
			Assert.Single(Regex.Matches(user.Html, "class=\"Blank\""));

			var approver = SignedIn(approverId);
			Assert.Contains(UserManager.Instance.GetUser(userId).FullName, approver.Html);
			var timesheetLinks = Links(approver.Html, "Timesheet.aspx");
			var moreLinks = Links(approver.Html, "Timesheets.aspx");
			Assert.Single(timesheetLinks);
			// The approver gets one link to the awaiting timesheet and two links to timesheet
			// lists.
			Assert.Equal(2, moreLinks.Count);

			var home = approver.Url;
			// The links are relative, so each is resolved against the home page URL, and each must
			// open with status 200.
			approver.Get(new Uri(home, timesheetLinks[0]).ToString());
			Assert.Equal("/Secure/Timesheet.aspx", approver.Url.AbsolutePath);
			Assert.Equal(200, approver.Status);
			foreach (string link in moreLinks)
			{
				approver.Get(new Uri(home, link).ToString());
				Assert.Equal("/Secure/Timesheets.aspx", approver.Url.AbsolutePath);
				Assert.Equal(200, approver.Status);
			}
		}
	}
}
