/*
 * One app log entry with a message, category, type, exception text, extra properties and creation
 * time, sent in batches through MobileEventLogs.
 */
using System;
using System.Collections.Generic;

namespace Lormenia.Capi.Mobile.Common.Model
{
	public class MobileEventLog
	{
		public string Message { get; set; }
		public CommonConstants.EventLogCategory Category { get; set; }
		public CommonConstants.EventLogType Type { get; set; }
		public string Exception { get; set; }
		/// <summary>
		/// Serialized under this exact name, so renaming it changes the field the receiving side
		/// reads.
		/// </summary>
		public Dictionary<string, string> Prperties { get; set; }

		/// <summary>
		/// Created is a string rather than a DateTime, so its format is whatever the sender wrote.
		/// </summary>
		public string Created { get; set; }
	}
}
