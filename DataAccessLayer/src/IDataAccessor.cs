using System;
using businessObjects = BusinessObjects;
using businessObjectCollections = BusinessObjects.Collections;

namespace DataAccessLayer
{
    /// <summary>
    /// The contract that every data object calls through DataObject.DataAccessor; it is internal,
    /// so code outside this assembly reaches it only through those objects.
    /// </summary>
    internal interface IDataAccessor
    {
        /// <summary>
        /// Every data object calls this before rethrowing, so it should only log and should not
        /// throw itself, or it would hide the original exception.
        /// </summary>
        void HandleException(Exception ex);
        /////////////////////////// ACTIVITIES ///////////////////////////
        #region Activity Methods

        /// <summary>
        /// Inserts a new record into the Activity table and returns the unique Id of the new row.
        /// </summary>
        /// <param name="jobCodeId">Specifies the Job Code of the new Activity</param>
        /// <param name="code">Specifies the code for the new Activity</param>
        /// <param name="name">Specifies the name for the new Activity</param>
        /// <returns>The unique Id of the new record in the table</returns>
        long AddActivity(long jobCodeId, string code, string name);

        /// <summary>
        /// Updates an exisiting record in the Activity table.
        /// </summary>
        /// <param name="activity">Specifies the Activity to update</param>
        void UpdateActivity(businessObjects.Activity activity);

        /// <summary>
        /// Deletes a specific record in the Activity table.
        /// </summary>
        /// <param name="activityId">Specifies the Id of the Activity</param>
        void DeleteActivity(long activityId);

        /// <summary>
        /// Gets a specific records in the Activity table, specified by the given filter.
        /// </summary>
        /// <param name="filter">Specifies the filter to use</param>
        /// <returns>A collection of Activity objects</returns>
        businessObjectCollections.ActivityCollection GetActivities(businessObjects.Filters.ActivityFilter filter);

        /// <summary>
        /// Retrieves an Activity, by the Id of the Activity.
        /// </summary>
        /// <param name="activityId">Specifies the Id of the Activity</param>
        /// <returns>An Activity object</returns>
        businessObjects.Activity GetActivity(long activityId);

        /// <summary>
        /// Marks an Activity as "disabled".
        /// </summary>
        /// <param name="activityId">Specifies the Id of the Activity</param>
        void DisableActivity(long activityId);

        /// <summary>
        /// Marks an Activity as "enabled", if it was previously disabled.
        /// </summary>
        /// <param name="activityId">Specifies the Id of the Activity</param>
        void EnableActivity(long activityId);

        #endregion

        /////////////////////////// TIMESHEETS ///////////////////////////
        #region Timesheet Methods

        /// <summary>
        /// This method adds a new Timesheet with a default Timesheet Status,
        /// and initializes it with the default time duration (0) for the given Week End Date.
        /// </summary>
        /// <param name="userId">Specifies the Id of the user who is creating this Timesheet</param>
        /// <param name="timesheetStatusId">Specifies the Id of the Timesheet Status for the new Timesheet</param>
        /// <param name="weekEndDate">Specifies the Week End Date for this Timesheet</param>
        /// <returns>The Id of the newly created Timesheet</returns>
        long AddTimesheet(long userId, short timesheetStatusId, DateTime weekEndDate);

        /// <summary>
        /// This method adds a new Timesheet with a given Timesheet Status,
        /// and initializes it with the given Timesheet Attendance Entries and Timesheet Activity Entries.
        /// </summary>
        /// <param name="userId">Specifies the Id of the user who is creating this Timesheet</param>
        /// <param name="timesheetStatusId">Specifies the Id of the Timesheet Status for the new Timesheet</param>
        /// <param name="timesheet">Specifies the Timesheet for the user (with given week end date)</param>
        /// <param name="timesheetAttendanceEntries">A collection of Timesheet Attendance Entries for this Timesheet</param>
        /// <param name="timesheetActivityEntries">A collection of Timesheet Activity Entries for this Timesheet</param>
        /// <returns>The Id of the newly created Timesheet</returns>
        long AddTimesheet(long userId, short timesheetStatusId, businessObjects.Timesheet timesheet, businessObjectCollections.TimesheetAttendanceEntryCollection timesheetAttendanceEntries, businessObjectCollections.TimesheetActivityEntryCollection timesheetActivityEntries);

        /// <summary>
        /// This method updates a Timesheet and re-initializes it with the given Timesheet Attendance Entries and Timesheet Activity Entries.
        /// </summary>
        /// <param name="userId">Specifies the Id of the user who is updating this Timesheet</param>
        /// <param name="timesheetStatusId">Specifies the Id of the Timesheet Status for the updated Timesheet</param>
        /// <param name="timesheet">Specifies the Timesheet for the user (with given week end date)</param>
        /// <param name="timesheetAttendanceEntries">A collection of Timesheet Attendance Entries for this Timesheet</param>
        /// <param name="timesheetActivityEntries">A collection of Timesheet Activity Entries for this Timesheet</param>
        /// <returns>The Id of the updated Timesheet</returns>
        long UpdateTimesheet(long userId, short timesheetStatusId, businessObjects.Timesheet timesheet, businessObjectCollections.TimesheetAttendanceEntryCollection timesheetAttendanceEntries, businessObjectCollections.TimesheetActivityEntryCollection timesheetActivityEntries);

        /// <summary>
        /// This method deletes a specific Timesheet.
        /// All Timesheet Activity Entries associated to the Timesheet are also deleted.
        /// </summary>
        /// <param name="timesheetId">Specifies the Id of the Timesheet to be deleted</param>
        void DeleteTimesheet(long timesheetId);

        /// <summary>
        /// This method retrieves a specific collection of Timesheets.
        /// </summary>
        /// <param name="filter">Specifies the Timesheet Filter to be used</param>
        /// <returns>A collection of Timesheets</returns>
        businessObjectCollections.TimesheetCollection GetTimesheets(businessObjects.Filters.TimesheetFilter filter);

        /// <summary>
        /// This method retrieves the total number of Timesheets given the specified filter.
        /// </summary>
        /// <param name="filter">Specifies the Timesheet Filter to use</param>
        /// <returns>The total number of Timesheets</returns>
        long GetTimesheetsCount(businessObjects.Filters.TimesheetFilter filter);
        
        /// <summary>
        /// This method retrieves specific detail for a single Timesheet.
        /// </summary>
        /// <param name="timesheetId">Specifies the Is of the Timesheet to be retrieved</param>
        /// <returns>A Timesheet</returns>
        businessObjects.Timesheet GetTimesheet(long timesheetId);

        /// <summary>
        /// This method retrieves a specific Timesheet, given a week end date and user Id.
        /// </summary>
        /// <param name="userId">Specifies the Id of the user whose Timesheet will be retrieved</param>
        /// <param name="weekEndDate">Specifies the week end date of the Timesheet to be retrieved</param>
        /// <returns>A Timesheet</returns>
        businessObjects.Timesheet GetTimesheet(long userId, DateTime weekEndDate);

        /// <summary>
        /// This method changes the status of a specific Timesheet.
        /// </summary>
        /// <param name="timesheetId">Specifies the Id of the Timesheet</param>
        /// <param name="statusChangerUserId">Specifies the Id of the user who is changing the status</param>
        /// <param name="timesheetStatusId">Specifies the new Timesheet Status of the Timesheet</param>
        /// <param name="statusChangeDescription">A description for the change of state. This is logged in the Timesheet Status Change Log</param>
        void ChangeTimesheetStatus(long timesheetId, long statusChangerUserId, short timesheetStatusId, string statusChangeDescription);

        #endregion

        /////////////////////////// TIMESHEET ACTIVITY ENTRIES ///////////////////////////
        #region Timesheet Activity Entry Methods

        /// <summary>
        /// This method adds a new Timesheet Activity Entry for a given Timesheet.
        /// </summary>
        /// <param name="timesheetId">Specifies the Id of the Timesheet</param>
        /// <param name="activityId">Specifies the Id of the Activity assoicated to this Timesheet Activity Entry</param>
        /// <param name="hours">Specifies the duration in hours worked for this Timesheet Activity Entry</param>
        /// <param name="description">Specifies the description for this Timesheet Activity Entry</param>
        /// <param name="date">Specifies the date on which this Timesheet Activity Entry was worked on</param>
        /// <returns>The Id of the newly created Timesheet Activity Entry</returns>
        long AddTimesheetActivityEntry(long timesheetId, long activityId, decimal hours, string description, DateTime date);

        /// <summary>
        /// This method updates a Timesheet Activity Entry for a specific Timesheet.
        /// </summary>
        /// <param name="timesheetActivityEntry">Specifies the Timesheet Activity Entry to be updated</param>
        void UpdateTimesheetActivityEntry(businessObjects.TimesheetActivityEntry timesheetActivityEntry);

        /// <summary>
        /// This method deletes a specific Timesheet Activity Entry.
        /// </summary>
        /// <param name="timesheetActivityEntryId">Specifies the Id of the Timesheet Activity Entry to be deleted</param>
        void DeleteTimesheetActivityEntry(long timesheetActivityEntryId);

        /// <summary>
        /// This method deletes all Timeshet Activity Entries associated to the given Timesheet's Id.
        /// </summary>
        /// <param name="timesheetId">Specifies the Id of the Timesheet</param>
        void DeleteTimesheetActivityEntries(long timesheetId);

        /// <summary>
        /// This method gets a collection of Timesheet Activity Entries that match the specified filter.
        /// </summary>
        /// <param name="filter">Specifies the filter to use</param>
        /// <returns>A collection of Timesheet Activity Entries</returns>
        businessObjectCollections.TimesheetActivityEntryCollection GetTimesheetActivityEntries(businessObjects.Filters.TimesheetActivityEntryFilter filter);

        #endregion

        /////////////////////////// TIMESHEET ATTENDANCE ENTRIES ///////////////////////////
        #region Timesheet Attendance Entry Methods

        /// <summary>
        /// This method adds a new Timesheet Attendance Entry for a given Timesheet.
        /// </summary>
        /// <param name="timesheetId">Specifies the Id of the Timesheet</param>
        /// <param name="startDateTime">Specifies the date and time that this Timesheet Attendance Entry started</param>
        /// <param name="endDateTime">Specifies the date and time that this Timesheet Attendance Entry ended</param>
        /// <returns>The Id of the newly created Timesheet Attendance Entry</returns>
        long AddTimesheetAttendanceEntry(long timesheetId, DateTime startDateTime, DateTime endDateTime);

        /// <summary>
        /// This method updates a Timesheet Attendance Entry for a specific Timesheet.
        /// </summary>
        /// <param name="timesheetAttendanceEntry">Specifies the Timesheet Attendance Entry to be updated</param>
        void UpdateTimesheetAttendanceEntry(businessObjects.TimesheetAttendanceEntry timesheetAttendanceEntry);

        /// <summary>
        /// This method deletes a specific Timesheet Attendance Entry.
        /// </summary>
        /// <param name="timesheetAttendanceEntryId">Specifies the Id of the Timesheet Attendance Entry to be deleted</param>
        void DeleteTimesheetAttendanceEntry(long timesheetAttendanceEntryId);

        /// <summary>
        /// This method deletes all Timeshet Attendance Entries associated to the given Timesheet's Id.
        /// </summary>
        /// <param name="timesheetId">Specifies the Id of the Timesheet</param>
        void DeleteTimesheetAttendanceEntries(long timesheetId);

        /// <summary>
        /// This method gets a collection of Timesheet Attendance Entries that match the specified filter.
        /// </summary>
        /// <param name="filter">Specifies the filter to use</param>
        /// <returns>A collection of Timesheet Attendance Entries</returns>
        businessObjectCollections.TimesheetAttendanceEntryCollection GetTimesheetAttendanceEntries(businessObjects.Filters.TimesheetAttendanceEntryFilter filter);

        #endregion
 
        /////////////////////////// TIMESHEET STATUSES ///////////////////////////
        #region Timesheet Status Methods

        /// <summary>
        /// This method adds a new Timesheet Status to the system.
        /// </summary>
        /// <param name="timesheetStatusId">Specifies the Id of the Timesheet Status</param>
        /// <param name="name">Specifies the name of the Timesheet Status</param>
        short AddTimesheetStatus(short timesheetStatusId, string name);

        /// <summary>
        /// This method updates a specific Timesheet Status.
        /// </summary>
        /// <param name="timesheetStatus">Specifies the Timesheet Status object</param>
        void UpdateTimesheetStatus(businessObjects.TimesheetStatus timesheetStatus);

        /// <summary>
        /// This method deletes a Timesheet Status.
        /// </summary>
        /// <param name="timesheetStatusId">Specifies the Id of the Timesheet Status to delete</param>
        void DeleteTimesheetStatus(short timesheetStatusId);

        /// <summary>
        /// This method retrieves a specific collection of Timesheet Statuses.
        /// </summary>
        /// <param name="filter">Specifies the Timesheet Status Filter to use</param>
        /// <returns>A collection of Timesheet Status objects</returns>
        businessObjectCollections.TimesheetStatusCollection GetTimesheetStatuses(businessObjects.Filters.TimesheetStatusFilter filter);

        /// <summary>
        /// This method retrieves a specific Timesheet Status.
        /// </summary>
        /// <param name="timesheetStatusId">Specifies the Id of the Timesheet Status</param>
        /// <returns>A Timesheet Status</returns>
        businessObjects.TimesheetStatus GetTimesheetStatus(short timesheetStatusId);

        #endregion

        /////////////////////////// GENDERS ///////////////////////////
        #region Gender Methods

        /// <summary>
        /// Inserts a new record in the Gender table and returns the unique Id of the new row.
        /// </summary>
        /// <param name="genderId">Specifies the Id of the Gender</param>
        /// <param name="name">Specifies the name of the Gender</param>
        /// <returns>The unique Id of the new record in the table</returns>
        byte AddGender(byte genderId, string name);

        /// <summary>
        /// Updates an exisiting record in the Gender table.
        /// </summary>
        /// <param name="gender">Specifies the new details of the gender</param>
        void UpdateGender(businessObjects.Gender gender);

        /// <summary>
        /// Deletes a specific record in the Gender table.
        /// </summary>
        /// <param name="genderId">Specifies the Id of the Gender</param>
        void DeleteGender(byte genderId);

        /// <summary>
        /// Gets a specific record in the Gender table.
        /// </summary>
        /// <param name="genderId">Specifies the Id of the Gender</param>
        /// <returns>A Gender object</returns>
        businessObjects.Gender GetGender(byte genderId);

        /// <summary>
        /// Gets the records in the Gender table that match the given filter.
        /// </summary>
        /// <param name="filter">Specifies the filter to use when selecting records</param>
        /// <returns>A collection of Gender objects</returns>
        businessObjectCollections.GenderCollection GetGenders(businessObjects.Filters.GenderFilter filter);

        #endregion

        /////////////////////////// JOBCODES ///////////////////////////
        #region JobCode Methods

        long AddJobCode(string code, string name, int organisationId);
        /// <summary>
        /// Updates the job code row identified by the given object's Id.
        /// </summary>
        void UpdateJobCode(businessObjects.JobCode jobCode);
        /// <summary>
        /// Removes a job code row entirely.
        /// </summary>
        void DeleteJobCode(long jobCodeId);
        /// <summary>
        /// Returns the job codes that match the filter.
        /// </summary>
        businessObjectCollections.JobCodeCollection GetJobCodes(businessObjects.Filters.JobCodeFilter filter);
        /// <summary>
        /// Marks a job code as disabled without deleting it.
        /// </summary>
        void DisableJobCode(long jobCodeId);
        /// <summary>
        /// The reverse of DisableJobCode.
        /// </summary>
        void EnableJobCode(long jobCodeId);
        /// <summary>
        /// Returns one job code by its Id.
        /// </summary>
        businessObjects.JobCode GetJobCode(long jobCodeId);

        #endregion

        /////////////////////////// ORGANISATIONS ///////////////////////////
        #region Organisation Methods

        int AddOrganisation(string name);
        /// <summary>
        /// Updates the organisation row identified by the given object's Id.
        /// </summary>
        void UpdateOrganisation(businessObjects.Organisation organisation);
        /// <summary>
        /// Removes an organisation row entirely.
        /// </summary>
        void DeleteOrganisation(int organisationId);
        /// <summary>
        /// Returns the organisations that match the filter.
        /// </summary>
        businessObjectCollections.OrganisationCollection GetOrganisations(businessObjects.Filters.OrganisationFilter filter);
        /// <summary>
        /// Returns one organisation by its Int32 Id.
        /// </summary>
        businessObjects.Organisation GetOrganisation(int organisationId);
        /// <summary>
        /// Marks an organisation as disabled without deleting it.
        /// </summary>
        void DisableOrganisation(int organisationId);
        /// <summary>
        /// The reverse of DisableOrganisation.
        /// </summary>
        void EnableOrganisation(int organisationId);

        #endregion

        /////////////////////////// Roles ///////////////////////////
        #region Role Methods

        short AddRole(short roleId, string name);
        /// <summary>
        /// Updates the role row identified by the given object's Id.
        /// </summary>
        void UpdateRole(businessObjects.Role role);
        /// <summary>
        /// Removes a role by the Id the caller assigned when adding it.
        /// </summary>
        void DeleteRole(short roleId);
        /// <summary>
        /// Returns one role by its short Id.
        /// </summary>
        businessObjects.Role GetRole(short roleId);
        /// <summary>
        /// Returns the roles that match the filter.
        /// </summary>
        businessObjectCollections.RoleCollection GetRoles(businessObjects.Filters.RoleFilter filter);

        #endregion

        /////////////////////////// USERS ///////////////////////////
        #region User Methods

        long AddUser(string employeeId, byte genderId, short roleId, string firstname, string surname, string email, string password, int? organisationId, long? approverUserId);
        /// <summary>
        /// Updates the user row identified by the given object's Id.
        /// </summary>
        void UpdateUser(businessObjects.User user);
        /// <summary>
        /// Removes a user row entirely; DisableUser and DeactivateUser keep the row.
        /// </summary>
        void DeleteUser(long userId);
        /// <summary>
        /// Looks up a user by numeric Id.
        /// </summary>
        businessObjects.User GetUser(long userId);
        /// <summary>
        /// Looks up a user by email; this overload differs from the one above only by parameter
        /// type.
        /// </summary>
        businessObjects.User GetUser(string email);
        /// <summary>
        /// Returns the users that match the filter.
        /// </summary>
        businessObjectCollections.UserCollection GetUsers(businessObjects.Filters.UserFilter filter);
        /// <summary>
        /// Counts the users that match the same filter type as GetUsers.
        /// </summary>
        long GetUsersCount(businessObjects.Filters.UserFilter filter);
        /// <summary>
        /// Disabling and activating are separate pairs of calls, so a user carries two independent
        /// flags.
        /// </summary>
        void DisableUser(long userId);
        /// <summary>
        /// The reverse of DisableUser.
        /// </summary>
        void EnableUser(long userId);
        /// <summary>
        /// Sets the activation flag, which is separate from the enabled flag.
        /// </summary>
        void ActivateUser(long userId);
        /// <summary>
        /// The reverse of ActivateUser.
        /// </summary>
        void DeactivateUser(long userId);
        /// <summary>
        /// Changes only the password of the given user.
        /// </summary>
        void SetUserPassword(long userId, string password);
        /// <summary>
        /// The inclusive flag decides whether the given user is part of the returned hierarchy.
        /// </summary>
        businessObjectCollections.UserCollection GetUserHierachyAboveUser(long userId, bool inclusive);
        /// <summary>
        /// The counterpart of the method above, going below the given user; inclusive has the same
        /// meaning.
        /// </summary>
        businessObjectCollections.UserCollection GetUserHierachyBelowUser(long userId, bool inclusive);

        #endregion
    }
}
