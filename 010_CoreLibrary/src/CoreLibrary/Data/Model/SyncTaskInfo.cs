/*
 * SQLite row for a sync task with its type, status and content. Its auto-incremented id is stored
 * in the column named "_id".
 */
using CoreLibrary.App;
using SQLite;
using System;

namespace CoreLibrary.Data.Model
{
	[Table("SyncTaskInfo")]
	public class SyncTaskInfo
	{
		[PrimaryKey, AutoIncrement, Column("_id")]
		public int Id { get; set; }
		public SyncTaskType Type { get; set; }
		public SyncTaskStatus Status { get; set; }
		public string Content { get; set; }
	}
}
