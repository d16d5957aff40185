/*
 * Serializable data carrier for one bug report. It holds the report id and category, free-text
 * details and failure reason, console, configuration, trace and runtime-environment strings, a
 * timestamp, and interviewer and end-user list ids. There is no logic.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Every property is an auto-property, so binary serialization copies its compiler-generated
	/// backing field.
	/// </summary>
	[Serializable]
	public class BugReport
	{		
        public bool IsDebugMode { get; set; }
        public Guid	BugReportId { get; set; }
		public BugReportCategory Category { get; set; }
		public string Details { get; set; }
		public string FailureReason { get; set; }
		public string	ConsoleVersion { get; set; }
		public string	ConsoleLocation { get; set; }
		public string	ConsoleName { get; set; }
		public string	ConfigurationFile { get; set; }
		public string	Trace { get; set; }
		public string	OSVersion { get; set; }
		public string	ClrVersion { get; set; }
		public string	MachineName { get; set; }
		public string	ScriptingErrorRecipient { get; set; }
		public DateTime	Timestamp { get; set; }
		public int InterviewerId { get; set; }
		public int EnduserListId { get; set; }
	}
}
