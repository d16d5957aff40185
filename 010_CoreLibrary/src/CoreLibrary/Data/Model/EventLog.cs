/*
 * SQLite row for one logged event: its message, category, type, exception and property text, and
 * creation time, under an auto-incremented id.
 */
using Lormenia.Capi.Mobile.Common;
using SQLite;
using System;

namespace CoreLibrary.Data.Model
{
	[Table("EventLog")]
	public class EventLog
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public string Message { get; set; }

		public CommonConstants.EventLogCategory Category { get; set; }

		public CommonConstants.EventLogType Type { get; set; }

		public string Exception { get; set; }

		public string Properties { get; set; }

		public DateTime Created { get; set; }
	}
}
