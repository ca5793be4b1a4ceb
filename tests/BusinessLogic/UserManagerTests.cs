/*
 * Tests UserManager and the user data object: what sign-in needs, the input checks in AddUser and
 * UpdateUser, setting and resetting passwords, filtering GetUsers, and walking the approver chain
 * up and down. Most tests create their own users through TestData with unique keys, so repeated
 * runs do not clash. SeededAdministratorSignsIn instead relies on an administrator row already in
 * the database.
 */
using System;
using System.Linq;
using BusinessLogicLayer;
using BusinessLogicLayer.Utilities;
using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;
using DataAccessLayer;
using Xunit;

namespace Tests.BusinessLogic
{
	public class UserManagerTests
	{
		private readonly UserManager users = UserManager.Instance;

		/// <summary>
		/// Sorted, so comparisons do not depend on the order GetUsers returns.
		/// </summary>
		private static long[] Ids(System.Collections.Generic.IEnumerable<User> list)
		{
			return list.Select(u => u.UserId).OrderBy(id => id).ToArray();
		}

		private UserCollection Find(UserFilter filter)
		{
			return users.GetUsers(filter);
		}

		[Fact]
		public void SeededAdministratorSignsIn()
		{
			Assert.True(users.AuthenticateUser("admin@example.com", "password"));
			User admin = users.GetUser("admin@example.com");
			Assert.Equal((short)CommonConstants.Roles.Administrator, admin.RoleId);
			// The seeded administrator has no organisation.
			Assert.Null(admin.OrganisationId);
		}

		[Fact]
		public void AddUserRefusesEmptyNameBadEmailAndShortOrSpacedPassword()
		{
			string key = TestData.Unique(), email = key + "@example.com";
			// Each call breaks one rule: an empty first name, an e-mail that is not an address, a
			// password that is too short, and a password with a space.
			Assert.ThrowsAny<ArgumentException>(() => users.AddUser("E" + key, 1, 3, "", "Sur", email, "secret1", null, null));
			Assert.ThrowsAny<ArgumentException>(() => users.AddUser("E" + key, 1, 3, "First", "Sur", "no-email", "secret1", null, null));
			Assert.ThrowsAny<ArgumentException>(() => users.AddUser("E" + key, 1, 3, "First", "Sur", email, "abc", null, null));
			Assert.ThrowsAny<ArgumentException>(() => users.AddUser("E" + key, 1, 3, "First", "Sur", email, "sec ret1", null, null));
			// None of the refused calls created the user.
			Assert.False(users.AuthenticateUser(email, "secret1"));
		}

		[Fact]
		public void AuthenticateNeedsActivationEnablingAndTheRightPassword()
		{
			string key = TestData.Unique(), email = key + "@example.com";
			long id = users.AddUser("E" + key, 1, 3, "First", "Sur", email, "secret1", null, null);
			User user = users.GetUser(id);
			Assert.Equal(email, user.Email);
			// The password is not stored as the plain text that was given.
			Assert.NotEqual("secret1", user.Password);
			Assert.Null(user.ActivationDateTime);
			// A new user cannot sign in until activated.
			Assert.False(users.AuthenticateUser(email, "secret1"));

			users.ActivateUser(id);
			Assert.True(users.AuthenticateUser(email, "secret1"));
			Assert.False(users.AuthenticateUser(email, "secret2"));
			// Disabling blocks sign-in and enabling restores it; deactivating blocks it again.
			users.DisableUser(id);
			Assert.NotNull(users.GetUser(id).DisabledDateTime);
			Assert.False(users.AuthenticateUser(email, "secret1"));
			users.EnableUser(id);
			Assert.True(users.AuthenticateUser(email, "secret1"));
			users.DeactivateUser(id);
			Assert.False(users.AuthenticateUser(email, "secret1"));
			// An unknown e-mail gives false instead of an exception.
			Assert.False(users.AuthenticateUser("nobody" + email, "secret1"));
		}

		[Fact]
		public void SetAndResetPassword()
		{
			long id = TestData.User(null, null);
			string email = users.GetUser(id).Email;
			users.SetUserPassword(id, "changed1");
			Assert.True(users.AuthenticateUser(email, "changed1"));
			Assert.False(users.AuthenticateUser(email, TestData.Password));

			string byEmail = users.ResetPassword(email);
			// A reset returns a new plain-text password of MinPasswordLength characters, which
			// then signs in.
			Assert.Equal(CommonConstants.MinPasswordLength, byEmail.Length);
			Assert.True(users.AuthenticateUser(email, byEmail));
			string byId = users.ResetPassword(id);
			Assert.True(users.AuthenticateUser(email, byId));
			// The second reset replaces the first password.
			Assert.False(users.AuthenticateUser(email, byEmail));
			// Resetting for an unknown e-mail returns null.
			Assert.Null(users.ResetPassword("nobody" + email));
		}

		[Fact]
		public void UpdateUserSavesProfileAndDeleteRemovesUser()
		{
			int organisationId = TestData.Organisation();
			long approverId = TestData.User(organisationId, null);
			long id = TestData.User(null, null);
			User user = users.GetUser(id);
			user.Surname = "Changed";
			user.OrganisationId = organisationId;
			user.ApproverUserId = approverId;
			users.UpdateUser(user);
			user = users.GetUser(id);
			Assert.Equal("Changed", user.Surname);
			Assert.Equal(organisationId, user.OrganisationId);
			// The saved approver makes HasApprover true.
			Assert.True(users.HasApprover(id));

			user.Email = "bad";
			// The e-mail check applies to updates as well.
			Assert.ThrowsAny<ArgumentException>(() => users.UpdateUser(user));
			users.DeleteUser(id);
			Assert.ThrowsAny<Exception>(() => users.GetUser(id));
		}

		[Fact]
		public void GetUsersFiltersByOrganisationApproverTextAndState()
		{
			int organisationId = TestData.Organisation();
			long a = TestData.User(organisationId, null);
			long b = TestData.User(organisationId, a);
			long c = TestData.User(organisationId, a);
			// A user in another organisation, which the organisation filter must leave out.
			TestData.User(TestData.Organisation(), null);
			User userB = users.GetUser(b), userA = users.GetUser(a);

			Assert.Equal(new[] { a, b, c }, Ids(Find(new UserFilter { OrganisationId = organisationId })));
			Assert.Equal(new[] { b, c }, Ids(Find(new UserFilter { ApproverUserId = a })));
			// User text matches surname, employee id or e-mail; Approver text matches the
			// approver's first name, giving both of a's users.
			Assert.Equal(new[] { b }, Ids(Find(new UserFilter { User = userB.Surname })));
			Assert.Equal(new[] { b }, Ids(Find(new UserFilter { User = userB.EmployeeId })));
			Assert.Equal(new[] { b }, Ids(Find(new UserFilter { User = userB.Email })));
			Assert.Equal(new[] { b, c }, Ids(Find(new UserFilter { Approver = userA.Firstname })));

			users.DisableUser(c);
			users.DeactivateUser(b);
			// Enabled true leaves out the disabled c but keeps the deactivated b; Activated false
			// gives only b.
			Assert.Equal(new[] { a, b }, Ids(Find(new UserFilter { OrganisationId = organisationId, Enabled = true })));
			Assert.Equal(new[] { b }, Ids(Find(new UserFilter { OrganisationId = organisationId, Activated = false })));
			// MaxRecords caps the result at one row.
			Assert.Single(Find(new UserFilter { OrganisationId = organisationId, MaxRecords = 1 }));
		}

		[Fact]
		public void ApproverHierarchyAboveAndBelowUser()
		{
			long top = TestData.User(null, null);
			long middle = TestData.User(null, top);
			long bottom = TestData.User(null, middle);

			// Above the user the chain runs nearest first up to the top; passing true puts the
			// user first as well.
			Assert.Equal(new[] { middle, top }, UserDataObject.Instance.GetUserHierachyAboveUser(bottom, false).Select(u => u.UserId));
			Assert.Equal(new[] { bottom, middle, top }, UserDataObject.Instance.GetUserHierachyAboveUser(bottom, true).Select(u => u.UserId));
			Assert.Equal(new[] { bottom, middle }, UserDataObject.Instance.GetUserHierachyBelowUser(top, false).Select(u => u.UserId));
			// Middle approves bottom, so middle is an approver and bottom is not.
			Assert.True(users.IsUserApprover(middle));
			Assert.False(users.IsUserApprover(bottom));
			Assert.False(users.HasApprover(top));

			// the top approved by the bottom: the walk down stops where the chain loops back
			User user = users.GetUser(top);
			// Top is approved by bottom, closing a loop; the walk down from top still returns each
			// user once.
			user.ApproverUserId = bottom;
			users.UpdateUser(user);
			Assert.Equal(new[] { bottom, middle }, UserDataObject.Instance.GetUserHierachyBelowUser(top, false).Select(u => u.UserId));
		}
	}
}
