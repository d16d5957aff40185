/*
 * SQLite row holding the column values of a respondent template, scoped to a server entry and a
 * project.
 */
using SQLite;

namespace CoreLibrary.Data.Model
{
	[Table("RespondentTemplate")]
	public class RespondentTemplate
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public int ServerInfoId { get; set; }

		public string ProjectId { get; set; }

		public string ColumnValues { get; set; }
	}
}
