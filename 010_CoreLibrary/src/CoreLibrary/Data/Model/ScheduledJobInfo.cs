/*
 * SQLite row for one scheduled job: its type, next run time and content, keyed by a string job id.
 */
using CoreLibrary.App;
using SQLite;
using System;

namespace CoreLibrary.Data.Model
{
	[Table("ScheduledJobInfo")]
	public class ScheduledJobInfo
	{
		[PrimaryKey]
		public string JobId { get; set; }
		public ScheduledJobType Type { get; set; }
		public DateTime NextRunTime { get; set; }
		public string Content { get; set; }
	}
}
