/*
 * Central table of names and settings shared by the web pages. It holds configuration values read
 * from appSettings, CSS class names, email template paths, query-string, session and view-state
 * keys, and page URLs. Every Configuration property reads ConfigurationManager.AppSettings on each
 * access, so nothing is cached and a changed config file is seen on the next call. Pages and
 * controls refer to these constants instead of literal strings. A key written in one place, such
 * as a session variable, and read in another stays in step only while both places use the same
 * constant.
 */
using System;
using BusinessLogicLayer.Utilities;

namespace TimesheetWebApplication.App_Code
{
    public static class CommonConstants
    {
        #region Structures

        /// <summary>
        /// Integer settings go through Convert.ToInt32. It returns 0 for a missing key, because
        /// AppSettings gives null, and throws FormatException for non-numeric text. String settings
        /// come back as null when their key is absent.
        /// </summary>
        public static class Configuration
        {
            #region Properties

            /// <summary>
            /// The login control passes this value to Global.CreateTicket as the timeout argument.
            /// </summary>
            public static int SessionTimeoutMins
            {
                get { return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["SessionTimeoutMins"]); }
            }

            public static string DateFormat
            {
                get { return System.Configuration.ConfigurationManager.AppSettings["DateFormat"]; }
            }

            public static string DateTimeFormat
            {
                get { return System.Configuration.ConfigurationManager.AppSettings["DateTimeFormat"]; }
            }

            /// <summary>
            /// Returned as plain pattern text; it is not compiled or checked here.
            /// </summary>
            public static string DateRegex
            {
                get { return System.Configuration.ConfigurationManager.AppSettings["DateRegex"]; }
            }

            public static int TimesheetsSearchDefaultDaysBuffer
            {
                get { return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["TimesheetsSearchDefaultDaysBuffer"]); }
            }

            /// <summary>
            /// MaxRowsReturned, MaxPagingButtons and PageSize are independent settings; nothing
            /// here checks that they are positive or consistent with each other.
            /// </summary>
            public static int MaxRowsReturned
            {
                get { return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxRowsReturned"]); }
            }

            public static int MaxPagingButtons
            {
                get { return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxPagingButtons"]); }
            }

            public static int PageSize
            {
                get { return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["PageSize"]); }
            }

            /// <summary>
            /// Returns a fixed RSA key as an RSAKeyValue XML string, the format RSA.FromXmlString
            /// accepts. Besides the modulus and exponent it carries the private components, so it
            /// can decrypt and sign.
            /// </summary>
            public static string PrivateEncryptionKey
            {
                get { return "<RSAKeyValue><Modulus>yoa91TPNMQKNg015prnBdupKurwTVPgd3J1uU9GnodBDUxiQ9KtEwBhU5q7XaMjU3xADQinG+34FMM/7TZBfrLQ69nuSgibpay+7iWZqGNV6Za9GeAGcG4YGUL3Q5R3z7o8RprVxPsIKfHmev5hY9z8DLU8nG5i94xj0sa7fpS8=</Modulus><Exponent>AQAB</Exponent><P>9nLGODSq8Hqs8a7udqQkHYeWqHAkjhlHAS+DJzMQ3qIbhlPs4rCa2FHw7uwdbGOPNHNKAD6GlNFabQgRJXDDBw==</P><Q>0mAt5zcrb/pf6kQ5M/7ZBo8+1M2aDbeekeUF2q7OQ1NrOGFFiJ32eH1Vp3Llzyj6O9AyJ/vfljqLesLcfvi6mQ==</Q><DP>dcIj6ulnoJ7NknIm6bPGugF2wKdNIET9w5hDT/C7p9XH1yi08SC37JNCz7cs3AS6gbJw8qrtvaBHV//ZyY0W8w==</DP><DQ>AvnHTHD0VVYmSysB4CFnsncOPXZXCoChZpDlv00fr8YbSyXdFOyfEt86+e5fH8oFmBj+zJ/8bqSPWoItGkKsaQ==</DQ><InverseQ>6TM2Qe8hrw7m7oujwUE3qeXPY3lPJN5MbG1S0ABs+JIuiaooexn/jY2seqA3FDpzSJps4t74bYIqGNEUAY9pbg==</InverseQ><D>DAI9U10E97j9ByIa6oXtMM3nrHbmdo1Xx/MVzaaK2A9vTogQYFGfe/x1XFBVuYLfDHL4nn23rMXmLOTIM+sxoQLgYfNw35Ke59Dz+seVoNC95Jjy53tft002hO9h1usARMuYD9UthTdHmYRmDRc7j+9IcoqqUn+0pBy8K0Gri+E=</D></RSAKeyValue>"; }
            }

            /// <summary>
            /// Holds the same modulus and exponent as PrivateEncryptionKey without the private
            /// parts, so it can encrypt or verify but not decrypt.
            /// </summary>
            public static string PublicEncryptionKey
            {
                get { return "<RSAKeyValue><Modulus>yoa91TPNMQKNg015prnBdupKurwTVPgd3J1uU9GnodBDUxiQ9KtEwBhU5q7XaMjU3xADQinG+34FMM/7TZBfrLQ69nuSgibpay+7iWZqGNV6Za9GeAGcG4YGUL3Q5R3z7o8RprVxPsIKfHmev5hY9z8DLU8nG5i94xj0sa7fpS8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"; }
            }

            public static int DefaultDynamicTextBoxWidthPixels
            {
                get { return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["DefaultDynamicTextBoxWidthPixels"]); }
            }

            public static int TimesheetsOverviewRowCount
            {
                get { return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["TimesheetsOverviewRowCount"]); }
            }

            /// <summary>
            /// SmtpHost and SmtpPort are read separately; a missing port key gives 0, not a
            /// standard SMTP port.
            /// </summary>
            public static string SmtpHost
            {
                get { return System.Configuration.ConfigurationManager.AppSettings["SmtpHost"]; }
            }

            public static int SmtpPort
            {
                get { return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["SmtpPort"]); }
            }

            /// <summary>
            /// Email addresses are returned as raw strings with no format check.
            /// </summary>
            public static string AdminEmail
            {
                get { return System.Configuration.ConfigurationManager.AppSettings["AdminEmail"]; }
            }

            public static string AppErrorEmail
            {
                get { return System.Configuration.ConfigurationManager.AppSettings["AppErrorEmail"]; }
            }

            public static string ContactUsEmail
            {
                get { return System.Configuration.ConfigurationManager.AppSettings["ContactUsEmail"]; }
            }

            public static string SiteName
            {
                get { return System.Configuration.ConfigurationManager.AppSettings["SiteName"]; }
            }

            #endregion
        }

        /// <summary>
        /// The values must match the class names used in the stylesheet and in any script that
        /// selects by class, since nothing else links them. Most values drop the "ClassName"
        /// suffix, e.g. InRowClassName is "InRow", but InTextClassName, OutTextClassName and
        /// SumErrorClassName keep it, e.g. "InTextClassName".
        /// </summary>
        public static class CssStyles
        {
            #region Fields

            public const string InOutTextboxClassName = "InOutTextbox";

            public const string InOutWeekendTextboxClassName = "InOutWeekendTextbox";

            public const string InOutTextboxErrorClassName = "InOutTextboxError";

            public const string ActivityDescriptionTextboxClassName = "ActivityDescriptionTextbox";

            public const string JobCodeDropDownListClassName = "JobCodeDropDownList";

            public const string ActivityDropDownListClassName = "ActivityDropDownList";

            public const string AddInOutRowButtonClassName = "AddInOutRowButton";

            public const string RemoveInOutRowButtonClassName = "RemoveInOutRowButton";

            public const string AddActivityRowButtonClassName = "AddActivityRowButton";

            public const string RemoveActivityRowButtonClassName = "RemoveActivityRowButton";

            public const string InRowClassName = "InRow";

            public const string OutRowClassName = "OutRow";

            public const string ActivityRowClassName = "ActivityRow";

            public const string InTextClassName = "InTextClassName";

            public const string OutTextClassName = "OutTextClassName";

            public const string SumErrorClassName = "SumErrorClassName";

            #endregion
        }

        /// <summary>
        /// These are app-relative virtual paths ("~/..."), which must be mapped to a physical path,
        /// for example with Server.MapPath, before the text files can be read.
        /// </summary>
        public static class EmailBodyFiles
        {
            #region Fields

            public const string ForgottenPasswordEmail = "~/App_Data/Emails/ForgottenPasswordEmail.txt";
            public const string TimesheetSubmittedEmail = "~/App_Data/Emails/TimesheetSubmittedEmail.txt";
            public const string TimesheetApprovedEmail = "~/App_Data/Emails/TimesheetApprovedEmail.txt";
            public const string TimesheetDeclinedEmail = "~/App_Data/Emails/TimesheetDeclinedEmail.txt";

            #endregion
        }

        /// <summary>
        /// Parameter names for query strings; a page that builds a link and the page that reads it
        /// must use the same constant.
        /// </summary>
        public static class QueryStringVariables
        {
            #region Fields

            public const string Request = "Request";
            public const string TimesheetId = "TimesheetId";
            public const string OrganisationId = "OrganisationId";
            public const string UserId = "UserId";
            public const string TimesheetStatusId = "TimesheetStatusId";
            public const string TimesheetView = "TimesheetView";

            #endregion
        }

        /// <summary>
        /// SessionVariables.UserId has the same text as QueryStringVariables.UserId, but session
        /// and query string are separate stores, so the two never collide.
        /// </summary>
        public static class SessionVariables
        {
            #region Fields

            public const string UserId = "UserId";
            public const string TimesheetsFilter = "TimesheetsFilter";
            public const string MyTimesheetsFilter = "MyTimesheetsFilter";

            #endregion
        }

        /// <summary>
        /// Members take the default values MyView = 0 and Others = 1, so any code that stores or
        /// converts the view as a number depends on this order.
        /// </summary>
        public enum TimesheetView
        {
            MyView, Others
        }

        /// <summary>
        /// App-relative page URLs for Response.Redirect and links; the nesting mirrors the folders,
        /// e.g. Urls.Secure.Admin.Users is "~/Secure/Admin/Users.aspx".
        /// </summary>
        public static class Urls
        {
            #region Fields

            public const string Default = "~/Default.aspx";
            public const string Error = "~/Error.aspx";
            public const string Clock = "~/Clock.aspx";

            #endregion

            #region Structures

            /// <summary>
            /// Secure.Default and Admin.Default are different pages from Urls.Default, so the full
            /// constant path decides which page is reached.
            /// </summary>
            public static class Secure
            {
                #region Fields

                public const string ChangePassword = "~/Secure/ChangePassword.aspx";
                public const string Default = "~/Secure/Default.aspx";
                public const string Timesheet = "~/Secure/Timesheet.aspx";
                public const string Timesheets = "~/Secure/Timesheets.aspx";

                #endregion

                #region Structures

                public static class Admin
                {
                    #region Fields

                    public const string Activities = "~/Secure/Admin/Activities.aspx";
                    public const string CreateActivity = "~/Secure/Admin/CreateActivity.aspx";
                    public const string CreateJobCode = "~/Secure/Admin/CreateJobCode.aspx";
                    public const string CreateOrganisation = "~/Secure/Admin/CreateOrganisation.aspx";
                    public const string CreateRole = "~/Secure/Admin/CreateRole.aspx";
                    public const string CreateTimesheetStatus = "~/Secure/Admin/CreateTimesheetStatus.aspx";
                    public const string CreateUser = "~/Secure/Admin/CreateUser.aspx";
                    public const string Default = "~/Secure/Admin/Default.aspx";
                    public const string EditUser = "~/Secure/Admin/EditUser.aspx";
                    public const string JobCodes = "~/Secure/Admin/JobCodes.aspx";
                    public const string Organisations = "~/Secure/Admin/Organisations.aspx";
                    public const string Roles = "~/Secure/Admin/Roles.aspx";
                    public const string TimesheetStatuses = "~/Secure/Admin/TimesheetStatuses.aspx";
                    public const string Users = "~/Secure/Admin/Users.aspx";

                    #endregion
                }

                #endregion
            }

            #endregion
        }

        /// <summary>
        /// Keys for values kept in a page's ViewState, so those values travel only with postbacks
        /// of the same page.
        /// </summary>
        public static class ViewStateVariables
        {
            #region Fields

            public const string Timesheet = "Timesheet";
            public const string TimesheetTable = "TimesheetTable";

            #endregion
        }

        #endregion
    }
}
