/*
 * Tests TimesheetManager against the database: saving a timesheet together with its attendance and
 * activity entries, the checks a submission must pass, the status workflow between owner and
 * approver, who may see or edit a timesheet, and adding single entries. xUnit makes a new instance
 * for each test, so the constructor gives every test fresh users and activities, and the owner has
 * no timesheet for WeekEnd until the test saves one. Save is the common entry point: it defaults
 * to 8 hours of attendance against 5 + 3 hours of activity, so each test overrides only the part
 * it examines.
 */
using System;
using System.Linq;
using BusinessLogicLayer;
using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;
using DataAccessLayer;
using Xunit;
using Statuses = BusinessLogicLayer.TimesheetStatusManager.TimesheetStatuses;

namespace Tests.BusinessLogic
{
	/// <summary>
	/// Each test gets its own organisation, a manager (top) above an approver above the timesheet
	/// owner, and two activities.
	/// </summary>
	public class TimesheetManagerTests
	{
		private readonly TimesheetManager timesheets = TimesheetManager.Instance;
		private readonly int organisationId;
		private readonly long top, approver, owner, activityA, activityB;
		/// <summary>
		/// Monday is the week end Friday minus 4 days, so it falls in the same week.
		/// </summary>
		private static readonly DateTime WeekEnd = TestData.WeekEnd, Monday = TestData.WeekEnd.AddDays(-4);

		public TimesheetManagerTests()
		{
			organisationId = TestData.Organisation();
			top = TestData.User(organisationId, null);
			// The chain is owner, then approver, then top; top has no approver of its own.
			approver = TestData.User(organisationId, top);
			owner = TestData.User(organisationId, approver);
			activityA = TestData.Activity(organisationId);
			activityB = TestData.Activity(organisationId);
		}

		/// <summary>
		/// From and to are hours after the day's midnight, so In(Monday, 9, 17) is 09:00 to 17:00.
		/// </summary>
		private static TimesheetAttendanceEntry In(DateTime day, int from, int to)
		{
			return new TimesheetAttendanceEntry(day.AddHours(from), day.AddHours(to));
		}

		private TimesheetActivityEntry Did(long activityId, decimal hours, DateTime day)
		{
			return new TimesheetActivityEntry(activityId, hours, "work", day);
		}

		/// <summary>Saves 09:00-17:00 on Monday against 5 hours of A and 3 of B.</summary>
		private long Save(Statuses status, long timesheetId = 0, DateTime? weekEnd = null,
			TimesheetAttendanceEntryCollection attendance = null, TimesheetActivityEntryCollection activity = null)
		{
			// With timesheetId 0 a new timesheet is added; passing an existing id updates it. The
			// result is the timesheet id, or -1 when validation refuses the save.
			return timesheets.SaveTimesheet((short)status, new Timesheet(timesheetId, owner, weekEnd ?? WeekEnd),
				attendance ?? new TimesheetAttendanceEntryCollection { In(Monday, 9, 17) },
				activity ?? new TimesheetActivityEntryCollection { Did(activityA, 5, Monday), Did(activityB, 3, Monday) });
		}

		private string Offered(long userId, long? timesheetId)
		{
			// The offered status ids are sorted and joined with commas, so one string compare
			// checks the whole set; an empty set gives "".
			return string.Join(",", timesheets.GetValidTimesheetStatues(userId, timesheetId).Select(s => s.TimesheetStatusId).OrderBy(s => s));
		}

		[Fact]
		public void SubmittedTimesheetIsStoredAndReadBack()
		{
			long id = Save(Statuses.AwaitingApproval);
			Assert.True(id > 0);
			FullTimesheet full = timesheets.GetFullTimesheet(id);
			Assert.Equal((short)Statuses.AwaitingApproval, full.TimeSheet.TimesheetStatusId);
			Assert.Equal(WeekEnd, full.TimeSheet.WeekEndDate);
			Assert.Equal(Monday.AddHours(17), full.TimesheetAttendanceEntries.Single().EndDateTime);
			// The 5 and 3 activity hours add up to 8, the length of the 09:00 to 17:00 attendance.
			Assert.Equal(8m, full.TimesheetActivityEntries.Sum(a => a.Hours));
			// The same timesheet is found by owner and week end as well as by id.
			Assert.Equal(id, timesheets.GetFullTimesheet(owner, WeekEnd).TimeSheet.TimesheetId);
			Assert.Equal(id, timesheets.GetTimesheet(owner, WeekEnd).TimesheetId);
			Assert.True(timesheets.IsValidTimesheet(id));
		}

		[Fact]
		public void DraftSkipsTotalsButNotRepeatedActivities()
		{
			var twice = new TimesheetActivityEntryCollection { Did(activityA, 1, Monday), Did(activityA, 2, Monday) };
			// Even a draft is refused, with -1, when the same activity appears twice on one day.
			Assert.Equal(-1, Save(Statuses.Save, activity: twice));
			// A draft with 2 activity hours against 8 attendance hours is saved, but
			// IsValidTimesheet is false because the totals differ.
			long id = Save(Statuses.Save, activity: new TimesheetActivityEntryCollection { Did(activityA, 2, Monday) });
			Assert.True(id > 0);
			Assert.False(timesheets.IsValidTimesheet(id));
			// An empty attendance collection throws rather than returning -1, even for a draft.
			Assert.Throws<ArgumentNullException>(() => Save(Statuses.Save, attendance: new TimesheetAttendanceEntryCollection()));
		}

		[Fact]
		public void SubmitRefusesInvalidWeeks()
		{
			// The Friday a week before WeekEnd; it belongs to the previous week.
			DateTime friday = WeekEnd.AddDays(-7);
			// week end not a Friday
			Assert.Equal(-1, Save(Statuses.AwaitingApproval, weekEnd: WeekEnd.AddDays(-1)));
			// overlapping attendance 09-13 and 12-17, though its 9 hours equal the activities'
			Assert.Equal(-1, Save(Statuses.AwaitingApproval,
				attendance: new TimesheetAttendanceEntryCollection { In(Monday, 9, 13), In(Monday, 12, 17) },
				activity: new TimesheetActivityEntryCollection { Did(activityA, 5, Monday), Did(activityB, 4, Monday) }));
			// attendance 8 hours, activities 7
			Assert.Equal(-1, Save(Statuses.AwaitingApproval,
				activity: new TimesheetActivityEntryCollection { Did(activityA, 7, Monday) }));
			// the Friday before belongs to the previous week
			Assert.Equal(-1, Save(Statuses.AwaitingApproval,
				attendance: new TimesheetAttendanceEntryCollection { In(friday, 9, 17) },
				activity: new TimesheetActivityEntryCollection { Did(activityA, 8, friday) }));
			// None of the refused submissions left a row for this week.
			Assert.Null(timesheets.GetTimesheet(owner, WeekEnd));
		}

		[Fact]
		public void SavedTimesheetIsUpdated()
		{
			long id = Save(Statuses.Save);
			DateTime tuesday = Monday.AddDays(1);
			// Resaving under the same id returns that id. Attendance is 8 + 2 = 10 hours and
			// activity is 8 + 2 = 10 hours, so the submission passes.
			Assert.Equal(id, Save(Statuses.AwaitingApproval, id,
				attendance: new TimesheetAttendanceEntryCollection { In(Monday, 9, 17), In(tuesday, 8, 10) },
				activity: new TimesheetActivityEntryCollection { Did(activityA, 8, Monday), Did(activityB, 2, tuesday) }));
			FullTimesheet full = timesheets.GetFullTimesheet(id);
			Assert.Equal((short)Statuses.AwaitingApproval, full.TimeSheet.TimesheetStatusId);
			// Two entries rather than three show that the saved entries replaced the old ones
			// instead of being appended.
			Assert.Equal(2, full.TimesheetAttendanceEntries.Count);
			Assert.Equal(new[] { 2m, 8m }, full.TimesheetActivityEntries.Select(a => a.Hours).OrderBy(h => h));
		}

		[Fact]
		public void StatusesOfferedToOwnerAndApproverInEachState()
		{
			// With no timesheet yet, the owner is offered two statuses and top, who has no
			// approver, only one.
			Assert.Equal("1,2", Offered(owner, null));
			Assert.Equal("1", Offered(top, null));
			long id = Save(Statuses.Save);
			Assert.Equal("1,2", Offered(owner, id));
			// The approver is offered nothing while the timesheet is still a draft.
			Assert.Equal("", Offered(approver, id));

			// SetTimesheetStatus takes the acting user as well as the new status.
			timesheets.SetTimesheetStatus(id, owner, (short)Statuses.AwaitingApproval);
			Assert.Equal("", Offered(owner, id));
			Assert.Equal("3,4", Offered(approver, id));

			timesheets.SetTimesheetStatus(id, approver, (short)Statuses.Declined);
			// The user who declined is recorded as StatusChangerUserId.
			Assert.Equal(approver, timesheets.GetTimesheet(id).StatusChangerUserId);
			Assert.Equal("2", Offered(owner, id));
			Assert.Equal("", Offered(approver, id));

			// The approver can move a declined timesheet straight to approved, after which the
			// owner is offered nothing.
			timesheets.SetTimesheetStatus(id, approver, (short)Statuses.Approved);
			Assert.Equal("", Offered(owner, id));
			Assert.Equal("3", Offered(approver, id));
		}

		[Fact]
		public void ReadOnlyAndAccessRules()
		{
			// In the same organisation but outside the approver chain.
			long stranger = TestData.User(organisationId, null);
			long id = Save(Statuses.Save);
			Assert.True(timesheets.IsTimesheetOwner(owner, id));
			Assert.True(timesheets.IsTimesheetApprover(approver, id));
			// Only the direct approver counts as approver; top can still access the timesheet, but
			// only read-only.
			Assert.False(timesheets.IsTimesheetApprover(top, id));
			Assert.False(timesheets.IsTimesheetReadOnly(owner, id));
			Assert.True(timesheets.CanOwnerDeleteTimesheet(id));
			Assert.True(timesheets.IsTimesheetReadOnly(approver, id));
			Assert.True(timesheets.CanAccessTimesheet(top, id));
			Assert.True(timesheets.IsTimesheetReadOnly(top, id));
			Assert.False(timesheets.CanAccessTimesheet(stranger, id));
			// For someone without access IsTimesheetReadOnly throws instead of returning a value.
			Assert.ThrowsAny<Exception>(() => timesheets.IsTimesheetReadOnly(stranger, id));

			timesheets.SetTimesheetStatus(id, owner, (short)Statuses.AwaitingApproval);
			// Once submitted, the timesheet is read-only to its owner and can no longer be deleted
			// by the owner.
			Assert.True(timesheets.IsTimesheetReadOnly(owner, id));
			Assert.False(timesheets.CanOwnerDeleteTimesheet(id));
			timesheets.SetTimesheetStatus(id, approver, (short)Statuses.Declined);
			// Declining makes it editable by the owner again.
			Assert.False(timesheets.IsTimesheetReadOnly(owner, id));
		}

		[Fact]
		public void GetTimesheetsShowsOnlyWhatTheAccessorMaySee()
		{
			long stranger = TestData.User(organisationId, null);
			long id = Save(Statuses.AwaitingApproval);
			TimesheetFilter byOrganisation = new TimesheetFilter { OrganisationId = organisationId };
			foreach (long accessor in new[] { owner, approver, top })
			{
				// Owner, approver and top each see exactly this one timesheet.
				Assert.Equal(new[] { id }, timesheets.GetTimesheets(accessor, byOrganisation).Select(t => t.TimesheetId));
			}
			// The stranger sees none even with the organisation filter.
			Assert.Empty(timesheets.GetTimesheets(stranger, byOrganisation));
			Assert.Single(timesheets.GetTimesheets(approver, new TimesheetFilter { ApproverUserId = approver }));
			// A date range that starts and ends on WeekEnd includes a timesheet whose week ends
			// that day; starting a day later excludes it.
			Assert.Single(timesheets.GetTimesheets(owner, new TimesheetFilter { UserId = owner, TimesheetStatusId = (short)Statuses.AwaitingApproval, StartDateTime = WeekEnd, EndDateTime = WeekEnd }));
			Assert.Empty(timesheets.GetTimesheets(owner, new TimesheetFilter { UserId = owner, StartDateTime = WeekEnd.AddDays(1) }));
			Assert.Empty(timesheets.GetTimesheets(owner, new TimesheetFilter { UserId = owner, TimesheetStatusId = (short)Statuses.Approved }));
		}

		[Fact]
		public void DeleteAllTimesheetRemovesItWithItsEntries()
		{
			long id = Save(Statuses.Save);
			// Deletes the timesheet together with its entries, so the lookup by owner and week end
			// finds nothing.
			timesheets.DeleteAllTimesheet(id);
			Assert.Null(timesheets.GetTimesheet(owner, WeekEnd));
			// the failed lookup is rethrown and written to the error output
			var errors = new System.IO.StringWriter();
			// The error stream is swapped so its text can be checked, and restored in finally even
			// when the assert fails.
			var standardError = Console.Error;
			Console.SetError(errors);
			try { Assert.ThrowsAny<Exception>(() => timesheets.GetFullTimesheet(id)); }
			finally { Console.SetError(standardError); }
			// The captured text holds stack frames from the data access layer.
			Assert.Contains("at DataAccessLayer.", errors.ToString());
		}

		[Fact]
		public void SingleEntriesFollowTheirRules()
		{
			// A week end that is not a Friday is refused, and so is a user with no organisation.
			Assert.ThrowsAny<Exception>(() => timesheets.AddTimesheet(owner, (short)Statuses.Save, WeekEnd.AddDays(-1)));
			Assert.ThrowsAny<Exception>(() => timesheets.AddTimesheet(TestData.User(null, null), (short)Statuses.Save, WeekEnd));
			// 10:00 on the Friday is accepted and stored as the date alone.
			long id = timesheets.AddTimesheet(owner, (short)Statuses.Save, WeekEnd.AddHours(10));
			Assert.Equal(WeekEnd, timesheets.GetTimesheet(id).WeekEndDate);

			// 09:00 to 12:00 and 12:00 to 13:00 only touch, so both are accepted.
			timesheets.AddTimesheetAttendanceEntry(id, Monday.AddHours(9), Monday.AddHours(12));
			timesheets.AddTimesheetAttendanceEntry(id, Monday.AddHours(12), Monday.AddHours(13));
			// Refused in turn: 11 to 14 overlaps, 15 to 14 ends before it starts, 22 to 26 runs
			// past midnight, and last Friday is outside the week.
			Assert.ThrowsAny<Exception>(() => timesheets.AddTimesheetAttendanceEntry(id, Monday.AddHours(11), Monday.AddHours(14)));
			Assert.ThrowsAny<Exception>(() => timesheets.AddTimesheetAttendanceEntry(id, Monday.AddHours(15), Monday.AddHours(14)));
			Assert.ThrowsAny<Exception>(() => timesheets.AddTimesheetAttendanceEntry(id, Monday.AddHours(22), Monday.AddHours(26)));
			Assert.ThrowsAny<Exception>(() => timesheets.AddTimesheetAttendanceEntry(id, WeekEnd.AddDays(-7).AddHours(9), WeekEnd.AddDays(-7).AddHours(10)));

			timesheets.AddTimesheetActivityEntry(id, activityA, 3, "a", Monday);
			// Refused in turn: the same activity again on the same day, zero hours, and a day in
			// the previous week.
			Assert.ThrowsAny<Exception>(() => timesheets.AddTimesheetActivityEntry(id, activityA, 1, "again", Monday));
			Assert.ThrowsAny<Exception>(() => timesheets.AddTimesheetActivityEntry(id, activityB, 0, "none", Monday));
			Assert.ThrowsAny<Exception>(() => timesheets.AddTimesheetActivityEntry(id, activityB, 1, "last week", WeekEnd.AddDays(-7)));
			timesheets.AddTimesheetActivityEntry(id, activityB, 1, "b", Monday);
			// 3 + 1 = 4 activity hours match 09:00 to 13:00 of attendance, so the timesheet is
			// valid.
			Assert.True(timesheets.IsValidTimesheet(id));

			TimesheetActivityEntry entry = timesheets.GetFullTimesheet(id).TimesheetActivityEntries.Single(e => e.Description == "b");
			// The update goes straight to the data layer, passing the entry's own id and creation
			// time.
			TimesheetActivityEntryDataObject.Instance.UpdateTimesheetActivityEntry(
				new TimesheetActivityEntry(entry.TimesheetActivityEntryId, id, activityB, 2, "changed", Monday, entry.CreationDateTime));
			entry = timesheets.GetFullTimesheet(id).TimesheetActivityEntries.Single(e => e.TimesheetActivityEntryId == entry.TimesheetActivityEntryId);
			// Hours and description are compared together in one assert.
			Assert.Equal(new object[] { 2m, "changed" }, new object[] { entry.Hours, entry.Description });
		}
	}
}
