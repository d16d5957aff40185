/*
 * SQLite row for an alarm tied to a project, survey entry and server entry. It holds a
 * notification id, body text, an hour and minute, day-of-week text, a day of month, a start time,
 * and a repeating flag.
 */
using SQLite;
using System;

namespace CoreLibrary.Data.Model
{
	public class SurveyAlarm
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public DateTime CreatedDateTime { get; set; }

		public string ProjectId { get; set; }
		public int SurveyEntryId { get; set; }
		public int ServerInfoId { get; set; }

		public string AlarmName { get; set; }
		public string NotificationId { get; set; }

		public string Body { get; set; }

		public int Minute { get; set; }
		public int Hour { get; set; }

		public string DayOfWeek { get; set; }
		public int DayOfMonth { get; set; }

		public DateTime StartDateTime { get; set; }
		public bool Repeating { get; set; }
	}
}
