namespace Resources {
    /// <summary>
    ///   Strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "8.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Timesheet {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Timesheet() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Timesheet", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Activities {
            get {
                return ResourceManager.GetString("Activities", resourceCulture);
            }
        }
        
        internal static string ChangePassword {
            get {
                return ResourceManager.GetString("ChangePassword", resourceCulture);
            }
        }
        
        internal static string ConfirmNewPassword {
            get {
                return ResourceManager.GetString("ConfirmNewPassword", resourceCulture);
            }
        }
        
        internal static string CreateActivity {
            get {
                return ResourceManager.GetString("CreateActivity", resourceCulture);
            }
        }
        
        internal static string CreateActivityDescription {
            get {
                return ResourceManager.GetString("CreateActivityDescription", resourceCulture);
            }
        }
        
        internal static string CreateJobCode {
            get {
                return ResourceManager.GetString("CreateJobCode", resourceCulture);
            }
        }
        
        internal static string CreateJobCodeDescription {
            get {
                return ResourceManager.GetString("CreateJobCodeDescription", resourceCulture);
            }
        }
        
        internal static string CreateOrganisation {
            get {
                return ResourceManager.GetString("CreateOrganisation", resourceCulture);
            }
        }
        
        internal static string CreateOrganisationDescription {
            get {
                return ResourceManager.GetString("CreateOrganisationDescription", resourceCulture);
            }
        }
        
        internal static string CreateRole {
            get {
                return ResourceManager.GetString("CreateRole", resourceCulture);
            }
        }
        
        internal static string CreateRoleDescription {
            get {
                return ResourceManager.GetString("CreateRoleDescription", resourceCulture);
            }
        }
        
        internal static string CreateTimesheetStatus {
            get {
                return ResourceManager.GetString("CreateTimesheetStatus", resourceCulture);
            }
        }
        
        internal static string CreateTimesheetStatusDescription {
            get {
                return ResourceManager.GetString("CreateTimesheetStatusDescription", resourceCulture);
            }
        }
        
        internal static string CreateUser {
            get {
                return ResourceManager.GetString("CreateUser", resourceCulture);
            }
        }
        
        internal static string CreateUserDescription {
            get {
                return ResourceManager.GetString("CreateUserDescription", resourceCulture);
            }
        }
        
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        internal static string EmailMustBeEntered {
            get {
                return ResourceManager.GetString("EmailMustBeEntered", resourceCulture);
            }
        }
        
        internal static string EndDate {
            get {
                return ResourceManager.GetString("EndDate", resourceCulture);
            }
        }
        
        internal static string FailedToLogin {
            get {
                return ResourceManager.GetString("FailedToLogin", resourceCulture);
            }
        }
        
        internal static string Fri {
            get {
                return ResourceManager.GetString("Fri", resourceCulture);
            }
        }
        
        internal static string In {
            get {
                return ResourceManager.GetString("In", resourceCulture);
            }
        }
        
        internal static string InvalidDateFormat {
            get {
                return ResourceManager.GetString("InvalidDateFormat", resourceCulture);
            }
        }
        
        internal static string InvalidUsernameOrPassword {
            get {
                return ResourceManager.GetString("InvalidUsernameOrPassword", resourceCulture);
            }
        }
        
        internal static string JobCode {
            get {
                return ResourceManager.GetString("JobCode", resourceCulture);
            }
        }
        
        internal static string JobCodes {
            get {
                return ResourceManager.GetString("JobCodes", resourceCulture);
            }
        }
        
        internal static string ManageActivities {
            get {
                return ResourceManager.GetString("ManageActivities", resourceCulture);
            }
        }
        
        internal static string ManageActivitiesDescription {
            get {
                return ResourceManager.GetString("ManageActivitiesDescription", resourceCulture);
            }
        }
        
        internal static string ManageJobCodes {
            get {
                return ResourceManager.GetString("ManageJobCodes", resourceCulture);
            }
        }
        
        internal static string ManageJobCodesDescription {
            get {
                return ResourceManager.GetString("ManageJobCodesDescription", resourceCulture);
            }
        }
        
        internal static string ManageOrganisations {
            get {
                return ResourceManager.GetString("ManageOrganisations", resourceCulture);
            }
        }
        
        internal static string ManageOrganisationsDescription {
            get {
                return ResourceManager.GetString("ManageOrganisationsDescription", resourceCulture);
            }
        }
        
        internal static string ManageRoles {
            get {
                return ResourceManager.GetString("ManageRoles", resourceCulture);
            }
        }
        
        internal static string ManageRolesDescription {
            get {
                return ResourceManager.GetString("ManageRolesDescription", resourceCulture);
            }
        }
        
        internal static string ManageTimesheetStatuses {
            get {
                return ResourceManager.GetString("ManageTimesheetStatuses", resourceCulture);
            }
        }
        
        internal static string ManageTimesheetStatusesDescription {
            get {
                return ResourceManager.GetString("ManageTimesheetStatusesDescription", resourceCulture);
            }
        }
        
        internal static string ManageUsers {
            get {
                return ResourceManager.GetString("ManageUsers", resourceCulture);
            }
        }
        
        internal static string ManageUsersDescription {
            get {
                return ResourceManager.GetString("ManageUsersDescription", resourceCulture);
            }
        }
        
        internal static string Mon {
            get {
                return ResourceManager.GetString("Mon", resourceCulture);
            }
        }
        
        internal static string MyTimesheets {
            get {
                return ResourceManager.GetString("MyTimesheets", resourceCulture);
            }
        }
        
        internal static string NewPassword {
            get {
                return ResourceManager.GetString("NewPassword", resourceCulture);
            }
        }
        
        internal static string NewPasswordsDoNotMatch {
            get {
                return ResourceManager.GetString("NewPasswordsDoNotMatch", resourceCulture);
            }
        }
        
        internal static string NoOrganisationForTimesheet {
            get {
                return ResourceManager.GetString("NoOrganisationForTimesheet", resourceCulture);
            }
        }
        
        internal static string NoResultsFound {
            get {
                return ResourceManager.GetString("NoResultsFound", resourceCulture);
            }
        }
        
        internal static string OldPassword {
            get {
                return ResourceManager.GetString("OldPassword", resourceCulture);
            }
        }
        
        internal static string OldPasswordIsIncorrect {
            get {
                return ResourceManager.GetString("OldPasswordIsIncorrect", resourceCulture);
            }
        }
        
        internal static string Organisation {
            get {
                return ResourceManager.GetString("Organisation", resourceCulture);
            }
        }
        
        internal static string Organisations {
            get {
                return ResourceManager.GetString("Organisations", resourceCulture);
            }
        }
        
        internal static string Out {
            get {
                return ResourceManager.GetString("Out", resourceCulture);
            }
        }
        
        internal static string PasswordChanged {
            get {
                return ResourceManager.GetString("PasswordChanged", resourceCulture);
            }
        }
        
        internal static string PasswordMustBeEntered {
            get {
                return ResourceManager.GetString("PasswordMustBeEntered", resourceCulture);
            }
        }
        
        internal static string Roles {
            get {
                return ResourceManager.GetString("Roles", resourceCulture);
            }
        }
        
        internal static string Sat {
            get {
                return ResourceManager.GetString("Sat", resourceCulture);
            }
        }
        
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        internal static string StartDate {
            get {
                return ResourceManager.GetString("StartDate", resourceCulture);
            }
        }
        
        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        internal static string Sun {
            get {
                return ResourceManager.GetString("Sun", resourceCulture);
            }
        }
        
        internal static string Thur {
            get {
                return ResourceManager.GetString("Thur", resourceCulture);
            }
        }
        
        internal static string Timesheets {
            get {
                return ResourceManager.GetString("Timesheets", resourceCulture);
            }
        }
        
        internal static string TimesheetStatuses {
            get {
                return ResourceManager.GetString("TimesheetStatuses", resourceCulture);
            }
        }
        
        internal static string Tue {
            get {
                return ResourceManager.GetString("Tue", resourceCulture);
            }
        }
        
        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        internal static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }
        
        internal static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        internal static string Wed {
            get {
                return ResourceManager.GetString("Wed", resourceCulture);
            }
        }
    }
}
