namespace Resources {
    /// <summary>
    ///   Strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "8.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Main {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Main() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Main", global::System.Reflection.Assembly.Load("App_GlobalResources"));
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
        
        internal static string ActivityCreated {
            get {
                return ResourceManager.GetString("ActivityCreated", resourceCulture);
            }
        }
        
        internal static string ActivityCreationError {
            get {
                return ResourceManager.GetString("ActivityCreationError", resourceCulture);
            }
        }
        
        internal static string AtleastOneAttendanceAndActivityMustBeEntered {
            get {
                return ResourceManager.GetString("AtleastOneAttendanceAndActivityMustBeEntered", resourceCulture);
            }
        }
        
        internal static string Complaint {
            get {
                return ResourceManager.GetString("Complaint", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string FailedToLogin {
            get {
                return ResourceManager.GetString("FailedToLogin", resourceCulture);
            }
        }
        
        internal static string FailedToLoginUser {
            get {
                return ResourceManager.GetString("FailedToLoginUser", resourceCulture);
            }
        }
        
        internal static string FailedToSubmitTimesheet {
            get {
                return ResourceManager.GetString("FailedToSubmitTimesheet", resourceCulture);
            }
        }
        
        internal static string InvalidUsernameOrPassword {
            get {
                return ResourceManager.GetString("InvalidUsernameOrPassword", resourceCulture);
            }
        }
        
        internal static string JobCodeDeletionError {
            get {
                return ResourceManager.GetString("JobCodeDeletionError", resourceCulture);
            }
        }
        
        internal static string MessageSendingError {
            get {
                return ResourceManager.GetString("MessageSendingError", resourceCulture);
            }
        }
        
        internal static string MessageSent {
            get {
                return ResourceManager.GetString("MessageSent", resourceCulture);
            }
        }
        
        internal static string NewPasswordIs {
            get {
                return ResourceManager.GetString("NewPasswordIs", resourceCulture);
            }
        }
        
        internal static string NewPasswordRequest {
            get {
                return ResourceManager.GetString("NewPasswordRequest", resourceCulture);
            }
        }
        
        internal static string NewPasswordsDoNotMatch {
            get {
                return ResourceManager.GetString("NewPasswordsDoNotMatch", resourceCulture);
            }
        }
        
        internal static string OldPasswordIsIncorrect {
            get {
                return ResourceManager.GetString("OldPasswordIsIncorrect", resourceCulture);
            }
        }
        
        internal static string OrganisationCreated {
            get {
                return ResourceManager.GetString("OrganisationCreated", resourceCulture);
            }
        }
        
        internal static string OrganisationCreationError {
            get {
                return ResourceManager.GetString("OrganisationCreationError", resourceCulture);
            }
        }
        
        internal static string OrganisationDeletionError {
            get {
                return ResourceManager.GetString("OrganisationDeletionError", resourceCulture);
            }
        }
        
        internal static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        internal static string PasswordChangeError {
            get {
                return ResourceManager.GetString("PasswordChangeError", resourceCulture);
            }
        }
        
        internal static string PasswordChanged {
            get {
                return ResourceManager.GetString("PasswordChanged", resourceCulture);
            }
        }
        
        internal static string RoleDeletionError {
            get {
                return ResourceManager.GetString("RoleDeletionError", resourceCulture);
            }
        }
        
        internal static string Suggestion {
            get {
                return ResourceManager.GetString("Suggestion", resourceCulture);
            }
        }
        
        internal static string TimesheetApproved {
            get {
                return ResourceManager.GetString("TimesheetApproved", resourceCulture);
            }
        }
        
        internal static string TimesheetDeclined {
            get {
                return ResourceManager.GetString("TimesheetDeclined", resourceCulture);
            }
        }
        
        internal static string TimesheetStatusCreated {
            get {
                return ResourceManager.GetString("TimesheetStatusCreated", resourceCulture);
            }
        }
        
        internal static string TimesheetStatusCreationError {
            get {
                return ResourceManager.GetString("TimesheetStatusCreationError", resourceCulture);
            }
        }
        
        internal static string TimesheetWaitingApproval {
            get {
                return ResourceManager.GetString("TimesheetWaitingApproval", resourceCulture);
            }
        }
        
        internal static string UserCreated {
            get {
                return ResourceManager.GetString("UserCreated", resourceCulture);
            }
        }
        
        internal static string UserCreationError {
            get {
                return ResourceManager.GetString("UserCreationError", resourceCulture);
            }
        }
        
        internal static string UserDeletionError {
            get {
                return ResourceManager.GetString("UserDeletionError", resourceCulture);
            }
        }
        
        internal static string UserUpdateError {
            get {
                return ResourceManager.GetString("UserUpdateError", resourceCulture);
            }
        }
        
        internal static string UserUpdated {
            get {
                return ResourceManager.GetString("UserUpdated", resourceCulture);
            }
        }
        
        internal static string ActivityDeletionError {
            get {
                return ResourceManager.GetString("ActivityDeletionError", resourceCulture);
            }
        }
        
        internal static string JobCodeCreated {
            get {
                return ResourceManager.GetString("JobCodeCreated", resourceCulture);
            }
        }
        
        internal static string JobCodeCreationError {
            get {
                return ResourceManager.GetString("JobCodeCreationError", resourceCulture);
            }
        }
        
        internal static string RoleCreated {
            get {
                return ResourceManager.GetString("RoleCreated", resourceCulture);
            }
        }
        
        internal static string RoleCreationError {
            get {
                return ResourceManager.GetString("RoleCreationError", resourceCulture);
            }
        }
        
        internal static string ActivityUpdateError {
            get {
                return ResourceManager.GetString("ActivityUpdateError", resourceCulture);
            }
        }
        
        internal static string JobCodeUpdateError {
            get {
                return ResourceManager.GetString("JobCodeUpdateError", resourceCulture);
            }
        }
        
        internal static string OrganisationUpdateError {
            get {
                return ResourceManager.GetString("OrganisationUpdateError", resourceCulture);
            }
        }
        
        internal static string PasswordResetError {
            get {
                return ResourceManager.GetString("PasswordResetError", resourceCulture);
            }
        }
    }
}
