using SQLite;

namespace CoreLibrary.Data.Model
{
	/// <summary>
	/// One row per server; other tables refer to it through their ServerInfoId.
	/// </summary>
	[Table("ServerInfo")]
	public class ServerInfo
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public string ServerHost { get; set; }

		/// <summary>
		/// True = signed in
		/// </summary>
		public bool IsInitialized { get; set; }

		/// <summary>
		/// True if app update required
		/// False if app update are optional
		/// </summary>
		public bool AppMandatoryUpdate { get; set; }

		public string AppMinVersion { get; set; }

		/// <summary>
		/// Stored as a single string; its format is set by whoever writes it.
		/// </summary>
		public string FeatureToggles { get; set; }

		/// <summary>
		/// The image upload limits are plain ints, and zero is the default when a row does not set
		/// them.
		/// </summary>
		public int ImageUploadMaxWidth { get; set; }

		public int ImageUploadMaxHeight { get; set; }

		public int ImageUploadThumbSize { get; set; }

		public int ImageUploadMaxFileSize { get; set; }
	}
}
