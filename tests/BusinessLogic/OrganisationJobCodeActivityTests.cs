/*
 * Exercises organisations, job codes and activities through their managers: each is added, listed
 * or filtered, renamed, disabled and enabled through DisabledDateTime, then deleted. A job code
 * belongs to an organisation and an activity to a job code. The last test checks that a row still
 * in use by a child row cannot be deleted until the child is gone. Names built from
 * TestData.Unique stop repeated runs against the same database from colliding.
 */
using System;
using System.Linq;
using BusinessLogicLayer;
using BusinessObjects;
using BusinessObjects.Filters;
using Xunit;

namespace Tests.BusinessLogic
{
	public class OrganisationJobCodeActivityTests
	{
		private readonly OrganisationManager organisations = OrganisationManager.Instance;
		private readonly JobCodeManager jobCodes = JobCodeManager.Instance;
		private readonly ActivityManager activities = ActivityManager.Instance;

		[Fact]
		public void OrganisationAddListUpdateDisableEnableDelete()
		{
			string name = "Org " + TestData.Unique();
			// AddOrganisation returns the new row's id, which the later steps use.
			int id = organisations.AddOrganisation(name);
			Assert.Contains(organisations.GetOrganisations(null), o => o.OrganisationId == id && o.Name == name);

			Organisation organisation = organisations.GetOrganisation(id);
			organisation.Name = name + " B";
			organisations.UpdateOrganisation(organisation);
			Assert.Equal(name + " B", organisations.GetOrganisation(id).Name);

			// Disabling sets DisabledDateTime; enabling clears it back to null.
			organisations.DisableOrganisation(id);
			Assert.NotNull(organisations.GetOrganisation(id).DisabledDateTime);
			organisations.EnableOrganisation(id);
			Assert.Null(organisations.GetOrganisation(id).DisabledDateTime);

			organisations.DeleteOrganisation(id);
			Assert.DoesNotContain(organisations.GetOrganisations(null), o => o.OrganisationId == id);
		}

		[Fact]
		public void JobCodeAddFilterDisableEnableDelete()
		{
			// A fresh organisation, so filtering by it returns only the two job codes made here.
			int organisationId = TestData.Organisation();
			long first = jobCodes.AddJobCode("J" + TestData.Unique(), "First", organisationId);
			long second = jobCodes.AddJobCode("J" + TestData.Unique(), "Second", organisationId);
			JobCodeFilter filter = new JobCodeFilter { OrganisationId = organisationId };
			// Sorted before comparing, so the test expects the job code added later to have the
			// larger id.
			Assert.Equal(new[] { first, second }, jobCodes.GetJobCodes(filter).Select(j => j.JobCodeId).OrderBy(j => j));

			jobCodes.DisableJobCode(first);
			Assert.NotNull(jobCodes.GetJobCode(first).DisabledDateTime);
			// Enabled true keeps only rows that are not disabled, false keeps only disabled rows,
			// and leaving it unset keeps both.
			filter.Enabled = true;
			Assert.Equal(new[] { second }, jobCodes.GetJobCodes(filter).Select(j => j.JobCodeId));
			filter.Enabled = false;
			Assert.Equal(new[] { first }, jobCodes.GetJobCodes(filter).Select(j => j.JobCodeId));
			jobCodes.EnableJobCode(first);
			Assert.Null(jobCodes.GetJobCode(first).DisabledDateTime);

			JobCode jobCode = jobCodes.GetJobCode(second);
			jobCode.Name = "Renamed";
			jobCodes.UpdateJobCode(jobCode);
			Assert.Equal("Renamed", jobCodes.GetJobCode(second).Name);

			jobCodes.DeleteJobCode(second);
			// A deleted job code makes GetJobCode throw instead of returning null.
			Assert.ThrowsAny<Exception>(() => jobCodes.GetJobCode(second));
		}

		[Fact]
		public void ActivityAddFilterUpdateDisableEnableDelete()
		{
			long jobCodeId = jobCodes.AddJobCode("J" + TestData.Unique(), "Job", TestData.Organisation());
			// An empty code or a null name is refused as a missing argument.
			Assert.Throws<ArgumentNullException>(() => activities.AddActivity(jobCodeId, "", "Name"));
			Assert.Throws<ArgumentNullException>(() => activities.AddActivity(jobCodeId, "Code", null));
			long first = activities.AddActivity(jobCodeId, "A1", "First");
			long second = activities.AddActivity(jobCodeId, "A2", "Second");
			ActivityFilter filter = new ActivityFilter { JobCodeId = jobCodeId };
			Assert.Equal(new[] { first, second }, activities.GetActivities(filter).Select(a => a.ActivityId).OrderBy(a => a));

			Activity activity = activities.GetActivity(first);
			activity.Name = "Renamed";
			activities.UpdateActivity(activity);
			Assert.Equal("Renamed", activities.GetActivity(first).Name);

			activities.DisableActivity(first);
			filter.Enabled = true;
			// The filter keeps its JobCodeId, so only this job code's enabled activities remain:
			// the second one.
			Assert.Equal(new[] { second }, activities.GetActivities(filter).Select(a => a.ActivityId));
			activities.EnableActivity(first);
			Assert.Null(activities.GetActivity(first).DisabledDateTime);

			activities.DeleteActivity(second);
			// A new filter without Enabled lists the enabled first activity; the deleted second is
			// gone.
			Assert.Equal(new[] { first }, activities.GetActivities(new ActivityFilter { JobCodeId = jobCodeId }).Select(a => a.ActivityId));
		}

		[Fact]
		public void DeleteIsRefusedWhileRowsStillUseIt()
		{
			int organisationId = TestData.Organisation();
			long activityId = TestData.Activity(organisationId);
			long jobCodeId = activities.GetActivity(activityId).JobCodeId;
			// The job code still has an activity and the organisation still has a job code, so
			// both deletes fail.
			Assert.ThrowsAny<Exception>(() => jobCodes.DeleteJobCode(jobCodeId));
			Assert.ThrowsAny<Exception>(() => organisations.DeleteOrganisation(organisationId));

			activities.DeleteActivity(activityId);
			jobCodes.DeleteJobCode(jobCodeId);
			// A user in the organisation blocks its deletion as well.
			long userId = TestData.User(organisationId, null);
			Assert.ThrowsAny<Exception>(() => organisations.DeleteOrganisation(organisationId));
			UserManager.Instance.DeleteUser(userId);
			// With the activity, job code and user gone, the organisation's delete now succeeds.
			organisations.DeleteOrganisation(organisationId);
		}
	}
}
