using SQLite;

namespace CoreLibrary.Data.Model
{
	/// <summary>
	/// No Table attribute, so SQLite-net names the table after the class.
	/// </summary>
	public class MobileSurveyFile
	{
		/// <summary>
		/// Primary Key in database
		/// </summary>
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		/// <summary>
		/// Server id to identify unique Mobile Survey
		/// </summary>
		public int ServerId { get; set; }

		/// <summary>
		/// ProjectId to identify CORE Survey
		/// </summary>
		public string ProjectId { get; set; }

		/// <summary>
		/// Linked to db "FileName" column.
		/// </summary>
		public string FileName { get; set; }

		/// <summary>
		/// Linked to db "FolderName" column.
		/// </summary>
		public string FolderName { get; set; }

		/// <summary>
		/// Stored next to FolderName as a separate value instead of replacing it.
		/// </summary>
		public string CrypticFolderOverride { get; set; }
	}
}
