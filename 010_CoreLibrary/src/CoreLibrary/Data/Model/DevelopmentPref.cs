/*
 * SQLite table of development preferences, holding one string value for each unique key.
 */
using SQLite;

namespace CoreLibrary.Data.Model
{
	[Table("DevelopmentPref")]
	public class DevelopmentPref
	{
		[PrimaryKey]
		public string Key { get; set; }
		public string Value { get; set; }
	}
}
