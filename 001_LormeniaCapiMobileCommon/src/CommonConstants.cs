/*
 * Groups shared constants: API version strings, HTTP header names, the passphrase SecurityUtil
 * hashes into its cipher key, and the enums that model and payload classes use for states,
 * sources, directions and categories. Enum members with explicit numbers keep those numbers fixed,
 * so a value serialized as a number keeps its meaning.
 */
namespace Lormenia.Capi.Mobile.Common
{
	public class CommonConstants
	{
		public const string LormeniaCapiMobileRestServicesLatestApiVersion = "v1";
		public const string LormeniaCapiMobileRestServicesApiVersions = "v1";

		public const string XCapiAuthentication = "X-Lormenia-Authentication";
		public const string XCapiAuthorization = "X-Lormenia-CapiAuthorization";
		public const string XLormeniaCapiMobile = "X-Lormenia-Capi-Mobile";
		public const string XCapiConsoleId = "X-Lormenia-CapiConsoleId";
		public const string XCapiLogUpdate = "X-Lormenia-CapiLogUpdate";
		public const string XLormeniaSelfCompletionToken = "X-Lormenia-SelfCompletionToken";

		/// <summary>
		/// SecurityUtil.SetUp hashes this string with MD5 to get the TripleDES key, so changing it
		/// stops earlier encrypted login data from decrypting.
		/// </summary>
		internal static readonly string SharedEncryptionKey = "SHARED_ENCRYPTION_KEY_PLACEHOLDER";

		public enum CapiAssignmentStatus
		{
			Unassigned,
			Assigned
		}

		public enum CapiFileDownloadState
		{
			/// <summary>
			/// FileStateUnknown is zero, which is the value the parameterless
			/// MobileFileDownloadInfo constructor sets and also the enum default.
			/// </summary>
			FileStateUnknown = 0,
			FileNotFound = 1,
			FileSame = 2,
			FileUpdated = 3
		}

		public enum CapiPackageDownloadState
		{
			/// <summary>
			/// PackageStateUnknown is zero, which is the value the parameterless
			/// MobileSurveyPackageInfo constructor sets.
			/// </summary>
			PackageStateUnknown = 0,
			PackageSynDisabled = 1,
			PackageDeleted  = 2,
			PackageSame = 3,
			PackageNewer = 4
		}

		public enum CapiRespondentSource
		{
			Console = 0,
			/// <summary>
			/// Server follows Console and so takes the value 1.
			/// </summary>
			Server
		}

		public enum CapiUpdateInterviewDataResult
		{
			Success = 0,
			ProjectDoesNotExist
		}

		public enum Direction
		{
			Initial = 0,
			Forward,
			FastForward,
			Back,
			Goto
		}

		public enum EventLogCategory
		{
			Sync = 0,
			Application,
			SurveyEngine,
			SurveyEngineUrlInterceptor,
		}

		public enum EventLogType
		{
			Info = 0,
			Error
		}

		public enum PlatformType
		{
			Windows = 0,
			Android,
			iOS
		}

		public enum SurveyScriptCodeType
		{
			JScriptDotNet = 0,
			JavaScript
		}

		public enum SynchronizationStatus
		{
			Ready = 0,
			InQueue,
			Updating,
			Updated,
			Failed
		}
	}
}
