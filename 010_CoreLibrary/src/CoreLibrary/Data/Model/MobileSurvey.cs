using CoreLibrary.App;
using SQLite;

namespace CoreLibrary.Data.Model
{
	/// <summary>
	/// No Table attribute, so SQLite-net names the table after the class.
	/// </summary>
	public class MobileSurvey
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public int ServerInfoId { get; set; }

		public string ProjectId { get; set; }

		public string SurveyName { get; set; }

		public string SurveyDescription { get; set; }

		/// <summary>
		/// Kept separately from ServerVersion so the local and server versions can be compared.
		/// </summary>
		public int Version { get; set; }

		public int ServerVersion { get; set; }

		public SurveySyncStatus SyncStatus { get; set; }

		/// <summary>
		/// Gets or sets the value of FileLibraryCrypticFolder.
		/// </summary>
		public string FileLibraryCrypticFolder { get; set; }

		/// <summary>
		/// Gets or sets the value of IsClosed.
		/// </summary>
		public bool IsClosed { get; set; }

		/// <summary>
		/// Gets or sets the value of LastDownloadedPackageFileName.
		/// </summary>
		public string LastDownloadedPackageFileName { get; set; }

		/// <summary>
		/// Gets or sets the value of LastDownloadedPackageVersion.
		/// </summary>
		public int LastDownloadedPackageVersion { get; set; }

		/// <summary>
		/// Gets or sets the value of MaxCompletionCount.
		/// </summary>
		public int MaxCompletionCount { get; set; }

		/// <summary>
		/// Gets or sets the value of LanguageID
		/// </summary>
		public int LanguageId { get; set; }

		/// <summary>
		/// Gets or sets the value of SurveyAdminCode.
		/// </summary>
		public string SurveyAdminCode { get; set; }

		/// <summary>
		/// Gets or sets the value of AutoRestartOnComplete.
		/// </summary>
		public bool AutoRestartOnComplete { get; set; }

		/// <summary>
		/// Gets or sets the value of DisallowPauseAndResume.
		/// </summary>
		public bool DisallowPauseAndResume { get; set; }

		/// <summary>
		/// Gets or sets the value of TimeoutCount.
		/// </summary>
		public int TimeoutCount { get; set; }
	}
}
