/*
 * SQLite table of device preferences, holding one string value for each unique key.
 */
using SQLite;

namespace CoreLibrary.Data.Model
{
	[Table("DevicePref")]
	public class DevicePref
	{
		[PrimaryKey]
		public string Key { get; set; }
		public string Value { get; set; }
	}
}
