using System.Security.Principal;

namespace Tortebex.Framework.Security
{
    /// <summary>
    /// Constants for security logic, Authentficating and authorization
    /// </summary>
    public class SecurityConstants
    {
        #region Constants

        #region selfcarepwd constansts

        #endregion

        #region consistent roles

        /// <summary>
        /// The principle role of have access from the Lormenia Enterprise System
        /// </summary>
        public const string SystemAdministratorRole = "SYSTEM_ADMINISTRATE";

        /// <summary>
        /// The principle role to have access from the account manager
        /// </summary>
        public const string AccountAdministrate = "SYSTEM_ACCOUNT_ADMINISTRATE";

        /// <summary>
        /// The principle role to have read only access from the account manager
        /// </summary>
        public const string AccountRead = "SYSTEM_ACCOUNT_READ";

        /// <summary>
        /// The principle role of system security administrator that can manager user and domain security
        /// </summary>
        public const string SystemSecurityAdministrator = "SYSTEM_SECURITY_ADMINISTRATE";

        /// <summary>
        /// The principle role to have bus DB designer
        /// </summary>
        public const string DBDesigner = "SYSTEM_DB_DESIGNER_ACCESS";

        /// <summary>
        /// The principle role to have bus DB designer, with administrator priveleges
        /// </summary>
        public const string DBDesignerAdministrate = "SYSTEM_DB_DESIGNER_ADMINISTRATE";

        #endregion

        /// <summary>
        /// Used in public implementing interface method. It prevents CSRF javascript attack
        /// </summary>
        public const string AntiCsrfLoop = "while(1);"; // prevent JSON hijacking

        /// <summary>
        /// Number system users for admin Tortebex\<domain>
        /// </summary>
        public const int NumberOfSystemUsers = 1; 

        #endregion

    
        #region User navigation

        /// <summary>
        /// The different license types for local Lormenia accounts
        /// </summary>
        public enum LormeniaUserLevel
        {
            /// <summary>
            /// Values are not in rank order: Express (105) and Translator (110) come between
            /// NoAccess (100) and Standard (150), so compare levels by name, not by numeric size.
            /// </summary>
            None = 0,
            NoAccess = 100,
            Translator = 110,
            Professional = 200,
            Express = 105,
            Standard = 150
        }

        public enum LormeniaUserType
        {
            Normal = 0,

            Test = 1,

            Training = 2,

            Trial = 3,

            ExpressConnect = 4
        }

        public enum UserType
        {
            Lormenia = 0,
            EndUser = 1,
            Panelist = 2
        }

        #endregion



    }
}
