/*
 * SQLite row in the UploadIncompleteRespondent table that identifies a local respondent by server
 * entry, project and survey entry.
 */
using SQLite;

namespace CoreLibrary.Data.Model
{
	[Table("UploadIncompleteRespondent")]
	public class UploadIncompleteRespondent
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public int ServerInfoId { get; set; }

		public string ProjectId { get; set; }

		public int SurveyEntryId { get; set; }

		public int LocalRespondentId { get; set; }
	}
}
