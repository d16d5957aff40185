/*
 * Gathers shared constants: null sentinels, precision and scale limits, schema file names, and
 * column and property names for projects, explorer nodes, respondents and integration. The only
 * logic checks respondent column names against fixed sets. Each check uppercases the name with the
 * invariant culture and looks it up in a set built on first use, then compares a few extra names
 * case-insensitively. IsRespondentSystemColumn combines all those checks with several more names.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using RDA = Tortebex.Framework.DataService.RDataAccess;

namespace Tortebex.Lormenia.Core.Common
{
#pragma warning disable 0419

    /// <summary>
    /// Common constants that we do not want to be allowed to access on the GUI.
    /// </summary>
    public static class InternalLormeniaConstants
    {
        /// <summary>
        /// This is the value that should be used for null Integers. What are null
        /// Integers? Well Integers that should be null in the database should 
        /// also be set to null. A cast to a null Integer in .Net is -1.
        /// <example>
        /// SqlCeParameter parameter1 = new SqlCeParameter(PARAM_IN_NOT_IN_QUOTA_NULL_INT, question.NotInQuota.Value);
        /// parameter1.IsNullable = true;
        /// if (question.NotInQuota == InternalLormeniaConstants.IntegerNull)
        /// {
        /// 	parameter1.Value = DBNull.Value;
        /// }
        /// </example>
        /// </summary>
        public const int IntegerNull = -1;
        /// <summary>
        /// Precision default and bounds; the default 2 lies between the minimum 1 and the maximum
        /// 28.
        /// </summary>
        public const int PrecisionDefaultValue = 2;
        public const int PrecisionMaxValue = 28;
        public const int PrecisionMinValue = 1;
        /// <summary>
        /// Scale runs from 0 to 27, one below the maximum precision of 28.
        /// </summary>
        public const int ScaleDefaultValue = 0;
        public const int ScaleMaxValue = 27;
        public const int ScaleMinValue = 0;
        /// <summary>
        /// Named as the double counterpart of IntegerNull; an equality test against it needs this
        /// exact value.
        /// </summary>
        public const double DoubleNull = -9.999999999E9; // extreme constants
        /// <summary>
        /// A tick count 9,999 ticks below DateTime.MaxValue.Ticks (3155378975999999999), so new
        /// DateTime(DateTimeMaxTicks) stays in range.
        /// </summary>
        public const long DateTimeMaxTicks = 3155378975999990000L;
        public const string NoNamespaceSchemaLocation = "http://www.lormenia.com/";
        /// <summary>
        /// XSD schema file names, given without a folder.
        /// </summary>
        public const string AuthoringSchemaXsdFileName = "AuthoringSchema.xsd";
        public const string TranslationSchemaXsdFileName = "TranslationXmlSchema.xsd";
        public const string LegacyJobSchemaXsdFileName = "LegacyJobSchema.xsd";

        /// <summary>
        /// Paired by name with BackgroundVariableLength further down.
        /// </summary>
        public static readonly Type BackgroundVariableDataType = typeof (string);

        //surveyheader properties
        public const string ProjectId = "ProjectId";
        /// <summary>
        /// Like ProjectId above, each survey header name here has a value equal to its constant's
        /// name.
        /// </summary>
        public const string ProjectName = "ProjectName";
        public const string OldSurveyEngine = "OldSurveyEngine";
        public const string AssignmentStatus = "AssignmentStatus";
        public const string SynchronizationEnabled = "SynchronizationEnabled";
        public const string Created = "Created";
        public const string Company = "Company";
        public const string Creator = "Creator";
        public const string Closed = "Closed";
        public const string LastPublished = "LastPublished";
        public const string LastTestPublished = "LastTestPublished";

        public const string IsDefault = "IsDefault";
        /// <summary>
        /// Its value, "_Objid_Xml", does not follow the constant's name.
        /// </summary>
        public const string PoetId = "_Objid_Xml";

        #region constants for Save/UpdateWebProject functions (used on GUI)

        /// <summary>
        /// Most values equal their names, but not all: CustomKeywords is "CustomKeyWords",
        /// WI_LaunchDate is "WI_launchDate", ReusableDBSupport is "reusable_db_support".
        /// </summary>
        public const string Id = "Id";
        public const string AllProjects = "AllProjects";
        public const string CustomKeywords = "CustomKeyWords";
        public const string ExcludeKeywords = "ExcludeKeywords";
        public const string ProjectType = "ProjectType";
        public const string TemplateType = "TemplateType";
        /// <summary>
        /// '*' is the wildcard as written on the GUI, and '%' is the one SQL LIKE uses.
        /// </summary>
        public const char WildcardGui = '*';
        public const char WildcardSql = '%';
        public const string ExtentAlias = "_$_";
        public const string EmailRecipient = "EmailRecipient";
        public const string NeverExpire = "NeverExpire";
        public const string ExpiryDate = "ExpiryDate";
        public const string ExpiryDateSystem = "ExpiryDateSystem";
        public const string Status = "Status";
        public const string WI_LaunchDate = "WI_launchDate";
        public const string IsLimited = "IsLimited";
        public const string SurveyLogicMode = "SurveyLogicMode";
        public const string ApprovalState = "ApprovalState";
        public const string IsEmpty = "IsEmpty";
        public const string IsPublic = "IsPublic";
        public const string ShowInExpress = "ShowInExpress";
        public const string IsPollLayout = "IsPollLayout";
        public const string IsEasyLayout = "IsEasyLayout";
        public const string PreviewImageUrl = "PreviewImageUrl";
        public const string CompanySpecific = "CompanySpecific";
        public const string ReusableDBSupport = "reusable_db_support";
        public const string IsSurveyPoll = "IsSurveyPoll";
        public const string HasExternalData = "HasExternalData";
        public const string Deleted = "Deleted";
        public const string NewSurveyLayoutEnabled = "NewSurveyLayoutEnabled";
        public const string StandardUser = "StandardUser";
        public const string Expires = "Expires";
        public const string Modified = "Modified";
        public const string ActiveUser = "ActiveUser";
        /// <summary>
        /// Keyword values drop the "Keyword" part of the name, e.g. "Template", and several contain
        /// spaces.
        /// </summary>
        public const string KeywordTemplate = "Template";
        public const string KeywordBenchmark = "Benchmark";
        public const string KeywordLibrary = "Library";
        public const string KeywordExpressLibrary = "Express Library";
        /// <summary>
        /// Placeholder keyword value, named for projects that have no category.
        /// </summary>
        public const string KeywordNoCategory = "__Empty__";
        public const string KeywordRegistrationProject = "Registration Project";
        public const string KeywordUpdateProfileProject = "Update Profile Project";
        public const string KeywordCombinedSurvey = "Combined Survey";

        /// <summary>
        /// Most explorer node names come in pairs, a type name and a variant that prefixes "new"
        /// and capitalizes its first letter, e.g. "multiopen" and "newMultiopen". Exceptions:
        /// "3dgrid" pairs with "new3dgrid", and "callblock" pairs with "newCallBlock". Root,
        /// RoutingEmail, SpecialBlock, BlockInBlockFolder and BlockFolder have no variant.
        /// </summary>
        public class QuestionExplorerNodes
        {
            public const string Root = "root";
            public const string TelephoneNode = "Telephone";
            public const string NewTelephoneNode = "newTelephone";
            public const string Single = "single";
            public const string NewSingle = "newSingle";
            public const string Multi = "multi";
            public const string NewMulti = "newMulti";
            public const string MultiOrdered = "multiordered";
            public const string NewMultiOrdered = "newMultiordered";
            public const string MultiOpen = "multiopen";
            public const string NewMultiOpen = "newMultiopen";
            public const string MultiOpenNumeric = "multiopennumeric";
            public const string NewMultiOpenNumeric = "newMultiopennumeric";
            public const string Grid = "grid";
            public const string NewGrid = "newGrid";
            public const string Open = "open";
            public const string NewOpen = "newOpen";
            public const string Numeric = "numeric";
            public const string NewNumeric = "newNumeric";
            public const string Date = "date";
            public const string NewDate = "newDate";
            public const string Geolocation = "geolocation";
            public const string NewGeolocation = "newGeolocation";
            public const string Info = "info";
            public const string NewInfo = "newInfo";
            public const string Page = "page";
            public const string NewPage = "newPage";
            public const string Chart = "chart";
            public const string NewChart = "newChart";
            public const string Grid3d = "3dgrid";
            public const string New3dGrid = "new3dgrid";
            public const string MultiGrid = "multigrid";
            public const string NewMultiGrid = "newMultigrid";
            public const string Loop = "loop";
            public const string NewLoop = "newLoop";
            public const string Folder = "folder";
            public const string NewFolder = "newFolder";
            public const string RoutingEmail = "routingemail";
            /// <summary>
            /// Same value as the outer Email constant, "email".
            /// </summary>
            public const string Email = "email";
            public const string NewEmail = "newEmail";
            public const string Block = "block";
            public const string NewBlock = "newBlock";
            public const string SpecialBlock = "specialblock";
            public const string BlockInBlockFolder = "blockinblockfolder";
            public const string BlockFolder = "blockfolder";
            public const string CallBlock = "callblock";
            public const string NewCallBlock = "newCallBlock";
            public const string ConditionIf = "conditionif";
            public const string NewConditionIf = "newConditionif";
            public const string Script = "script";
            public const string NewScript = "newScript";
            public const string Directive = "directive";
            public const string NewDirective = "newDirective";
            public const string PageBreak = "pagebreak";
            public const string NewPageBreak = "newPagebreak";
            public const string Stop = "stop";
            public const string NewStop = "newStop";
            public const string PredefinedList = "predefinedlist";
            public const string NewPredefinedList = "newPredefinedlist";
            public const string Quota = "quota";
            public const string NewQuota = "newQuota";
            public const string ImageUpload = "imageupload";
            public const string NewImageUpload = "newImageupload";
        }

        /// <summary>
        /// Respondent column names with mixed casing, e.g. "respid" and "LastUpdated"; the
        /// Is...Column methods below compare them without regard to case.
        /// </summary>
        public const string Respondent = "respondent";
        public const string RespId = "respid";
        public const string ResponseId = "responseid";
        public const string Sid = "sid";
        public const string UserId = "userid";
        public const string Email = "email";
        public const string Password = "password";
        public const string Language = "language";
        public const string Name = "name";
        public const string LastUpdated = "LastUpdated";
        public const string Tries = "tries";
        public const string NoOfEmailsSent = "noOfEmailsSent";
        public const string RowGuid = "rowguid";
        public const string SmtpStatusDate = "smtpStatusDate";
        public const string SmtpStatus = "smtpstatus";
        public const string SmtpCode = "smtpcode";
        public const string SmtpMessages = "smtpmessages";
        public const string SmtpTaskId = "smtpTaskId";
        public const string RespondentName = "RespondentName";
        public const string TelephoneNumber = "TelephoneNumber";
        public const string ExtensionNumber = "ExtensionNumber";
        public const string LastInterviewStart = "LastInterviewStart";
        /// <summary>
        /// Value casing "LastChannelID" differs from the constant name LastChannelId.
        /// </summary>
        public const string LastChannelId = "LastChannelID";
        public const string TimeZoneId = "TimeZoneId";
        public const string DialStatus = "DialStatus";
        public const string DialMode = "DialMode";
        public const string SurveyLink = "SurveyLink";
        public const string CallAttemptCount = "CallAttemptCount";
        public const string TotalAttempts = "TotalAttempts";
        public const string TotalDuration = "TotalDuration";
        public const string CatiInterviewerId = "CatiInterviewerId";
        public const string UserName = "username";
        public const string CreatedDate = "CreatedDate";
        public const string FailedLoginAttempts = "FailedLoginAttempts";
        public const string Its = "its";
        public const string CatiExtendedStatus = "CatiExtendedStatus";
        public const string FirstEmailedDate = "FirstEmailedDate";
        public const string OptOut = "OptOut";
        public const string OptOutDate = "OptOutDate";
        public const string FilterStatus = "FilterStatus";
        public const string FilterStatusDate = "FilterStatusDate";
        public const string FilteredBySurveyId = "FilteredBySurveyId";
        public const string DialType = "DialType";
        /// <summary>
        /// Paired by name with BackgroundVariableDataType.
        /// </summary>
        public const int BackgroundVariableLength = 255;

        /// <summary>
        /// Uppercased name sets; each stays null until its check first runs and is then reused for
        /// the life of the process.
        /// </summary>
        private static ArrayList? readOnlyColumns;
        private static ArrayList? catiColumns;
        private static ArrayList? dateColumns;

        #endregion

        #region constants for Integration

        /// <summary>
        /// PortalId and PortalPanelId reuse the strings "Id" and "ProjectId" of Id and ProjectId;
        /// PanelEmailField "Email" differs only in case from Email.
        /// </summary>
        public const string SourceResponseId = "source_responseid";
        public const string SourceRespId = "source_respid";
        public const string SourceProjectId = "source_projectid";
        public const string UniqueSourceId = "unique_sourceid";
        public const string PanelPortalName = "Name";
        public const string PortalId = "Id";
        public const string PortalPanelId = "ProjectId";
        public const string PanelistId = "PanelistId";
        public const string PanelId = "PanelId";
        public const string Test = "test";
        public const string JobNumber = "JobNumber";
        public const string PanelEmailField = "Email";
        public const string HubCombinedSourceId = "combined_sourceid";
        public const string ChangeTrackingOperationAlias = "__ChangeTrackingOperationAlias__";
        public const string ChangeTrackingColumnsAlias = "__ChangeTrackingColumnsAlias__";
        public const string ChangeTrackingAlias = "__ChangeTracking__";
        public const string BitstreamIndexes = "bs_index_fields";

        /// <summary>
        /// An insert is blocked for respid, sid, tries, LastUpdated and noOfEmailsSent:
        /// "LastUpdated" uppercases to "LASTUPDATED" and matches. A null name throws
        /// NullReferenceException from ToUpper.
        /// </summary>
        public static bool IsRespondentReadOnlyColumnInsert(string columnName)
        {
            InitReadOnlyColumns();
            return readOnlyColumns!.Contains(columnName.ToUpper(CultureInfo.InvariantCulture)) ||
                   String.Compare(columnName, NoOfEmailsSent, StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        private static void InitReadOnlyColumns()
        {
            // Built only on the first call; both read-only checks share this set of four names.
            readOnlyColumns ??= new ArrayList
            {
                RespId.ToUpper(CultureInfo.InvariantCulture),
                Sid.ToUpper(CultureInfo.InvariantCulture),
                Tries.ToUpper(CultureInfo.InvariantCulture),
                LastUpdated.ToUpper(CultureInfo.InvariantCulture)
            };
        }

        /// <summary>
        /// Uses the same four names, plus rowguid in place of noOfEmailsSent: "rowguid" passes this
        /// set on insert but not on update, and "noOfEmailsSent" the other way round.
        /// </summary>
        public static bool IsRespondentReadOnlyColumnUpdate(string columnName)
        {
            InitReadOnlyColumns();
            return readOnlyColumns!.Contains(columnName.ToUpper(CultureInfo.InvariantCulture)) ||
                   String.Compare(columnName, RowGuid, StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        public static bool IsRespondentDateColumn(string columnName)
        {
            // Only smtpStatusDate counts as a date column.
            dateColumns ??= new ArrayList {SmtpStatusDate.ToUpper(CultureInfo.InvariantCulture)};

            return dateColumns.Contains(columnName.ToUpper(CultureInfo.InvariantCulture));
        }

        public static bool IsRespondentCatiColumn(string columnName)
        {
            // The literals are already uppercase, so "Callback" matches through its uppercased
            // form "CALLBACK".
            catiColumns ??= new ArrayList
            {
                "LAST_HANDLED",
                "CALLBACK",
                "INTERVIEWERID",
                "NEVER_AGAIN",
                "IN_USE",
                "NOT_IN_QUOTA",
                "ITERATIONID",
                "ORDER",
                "COMMENT",
                "SAMPLE_CATEGORY",
                "QUOTAS_UPDATED_FLAG"
            };

            return catiColumns.Contains(columnName.ToUpper(CultureInfo.InvariantCulture));
        }

        public static bool IsRespondentSystemColumn(string columnName)
        {
            // Any match wins: the CATI set, both read-only sets (respid, sid, tries, LastUpdated,
            // noOfEmailsSent and rowguid), the CAPI interviewer column name from RDA, userid, and
            // the five smtp names. "SmtpStatusDate" is both a date column and a system column.
            return IsRespondentCatiColumn(columnName)
                   || IsRespondentReadOnlyColumnUpdate(columnName)
                   || IsRespondentReadOnlyColumnInsert(columnName)
                   || String.Compare(columnName, RDA.ColumnDefinitions.respondent.CapiInterviewerId.Name,
                                     StringComparison.InvariantCultureIgnoreCase) == 0
                   || String.Compare(columnName, UserId, StringComparison.InvariantCultureIgnoreCase) == 0
                   || String.Compare(columnName, SmtpCode, StringComparison.InvariantCultureIgnoreCase) == 0
                   || String.Compare(columnName, SmtpMessages, StringComparison.InvariantCultureIgnoreCase) == 0
                   || String.Compare(columnName, SmtpStatus, StringComparison.InvariantCultureIgnoreCase) == 0
                   || String.Compare(columnName, SmtpTaskId, StringComparison.InvariantCultureIgnoreCase) == 0
                   || String.Compare(columnName, SmtpStatusDate, StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        #endregion
    }
}
