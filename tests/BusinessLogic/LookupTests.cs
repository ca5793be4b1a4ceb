/*
 * Checks that the seeded genders, roles and timesheet statuses are present, then takes each of the
 * three managers through add, read, update and delete. The caller supplies these ids and the tests
 * run again and again against one database, so FreeId picks a random id from 100 up that no row
 * has yet. Each CRUD test deletes its row at the end.
 */
using System;
using System.Linq;
using BusinessLogicLayer;
using BusinessLogicLayer.Utilities;
using BusinessObjects;
using Xunit;

namespace Tests.BusinessLogic
{
	/// <summary>Genders, roles and timesheet statuses, whose ids are chosen by the caller.</summary>
	public class LookupTests
	{
		/// <summary>
		/// One Random shared by all calls, so calls made close together do not draw the same
		/// sequence.
		/// </summary>
		private static readonly Random random = new Random();

		/// <summary>An id in [from, 250) that no row has yet.</summary>
		private static int FreeId(int from, int[] used)
		{
			int id;
			do { id = random.Next(from, 250); } while (used.Contains(id));
			return id;
		}

		[Fact]
		public void SeededRowsAreListed()
		{
			Assert.NotEmpty(GenderManager.Instance.GetGenders(null));
			// Every value of CommonConstants.Roles must have a role row with a non-empty name;
			// each value is read back as a short id.
			foreach (short roleId in Enum.GetValues(typeof(CommonConstants.Roles)))
			{
				Assert.False(string.IsNullOrEmpty(RoleManager.Instance.GetRole(roleId).Name));
			}
			var statusIds = TimesheetStatusManager.Instance.GetTimesheetStatuses(null).Select(s => s.TimesheetStatusId).ToArray();
			// Every TimesheetStatuses value must be among the stored status ids.
			foreach (short statusId in Enum.GetValues(typeof(TimesheetStatusManager.TimesheetStatuses)))
			{
				Assert.Contains(statusId, statusIds);
			}
		}

		[Fact]
		public void GenderAddGetUpdateDelete()
		{
			GenderManager genders = GenderManager.Instance;
			// Ids are below 250 from FreeId, so the cast to byte cannot overflow, since a byte
			// holds up to 255.
			byte id = (byte)FreeId(100, genders.GetGenders(null).Select(g => (int)g.GenderId).ToArray());
			// AddGender returns the id it was given, not a generated one.
			Assert.Equal(id, genders.AddGender(id, "Gender " + id));
			Gender gender = genders.GetGender(id);
			gender.Name = "Renamed";
			genders.UpdateGender(gender);
			Assert.Contains(genders.GetGenders(null), g => g.GenderId == id && g.Name == "Renamed");
			genders.DeleteGender(id);
			Assert.DoesNotContain(genders.GetGenders(null), g => g.GenderId == id);
		}

		[Fact]
		public void RoleAddGetUpdateDelete()
		{
			RoleManager roles = RoleManager.Instance;
			short id = (short)FreeId(100, roles.GetRoles(null).Select(r => (int)r.RoleId).ToArray());
			Assert.Equal(id, roles.AddRole(id, "Role " + id));
			Role role = roles.GetRole(id);
			role.Name = "Renamed";
			roles.UpdateRole(role);
			Assert.Contains(roles.GetRoles(null), r => r.RoleId == id && r.Name == "Renamed");
			roles.DeleteRole(id);
			Assert.DoesNotContain(roles.GetRoles(null), r => r.RoleId == id);
		}

		[Fact]
		public void TimesheetStatusAddGetUpdateDelete()
		{
			TimesheetStatusManager statuses = TimesheetStatusManager.Instance;
			short id = (short)FreeId(100, statuses.GetTimesheetStatuses(null).Select(s => (int)s.TimesheetStatusId).ToArray());
			// An empty name counts as missing and raises ArgumentNullException.
			Assert.Throws<ArgumentNullException>(() => statuses.AddTimesheetStatus(id, ""));
			Assert.Equal(id, statuses.AddTimesheetStatus(id, "Status " + id));
			TimesheetStatus status = statuses.GetTimesheetStatus(id);
			status.Name = "Renamed";
			statuses.UpdateTimesheetStatus(status);
			// Unlike the other two tests, this one reads the status back by id instead of
			// searching the list.
			Assert.Equal("Renamed", statuses.GetTimesheetStatus(id).Name);
			statuses.DeleteTimesheetStatus(id);
			Assert.DoesNotContain(statuses.GetTimesheetStatuses(null), s => s.TimesheetStatusId == id);
		}
	}
}
