/*
 * SQLite row that stores a token together with a server entry id, a project id, and both the
 * server-side and the local respondent ids.
 */
using SQLite;

namespace CoreLibrary.Data.Model
{
	[Table("DeepLinkToken")]
	public class DeepLinkToken
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public int ServerInfoId { get; set; }

		public string ProjectId { get; set; }

		public int ServerRespondentId { get; set; }

		public int LocalRespondentId { get; set; }

		public string Token { get; set; }
	}
}
