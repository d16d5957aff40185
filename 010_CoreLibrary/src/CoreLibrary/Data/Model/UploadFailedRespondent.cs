using SQLite;

namespace CoreLibrary.Data.Model
{
	/// <summary>
	/// One row per local respondent whose upload failed.
	/// </summary>
	[Table("UploadFailedRespondent")]
	public class UploadFailedRespondent
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public int ServerInfoId { get; set; }

		public string ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the value of LocalRespondentID.
		/// </summary>
		public int LocalRespondentId { get; set; }
	}
}
