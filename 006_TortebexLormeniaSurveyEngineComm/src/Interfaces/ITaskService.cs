/*
 * Writes formatted task log entries, with or without a log type, reports percent completion and
 * exposes a pending-abort flag.
 */
using Tortebex.Lormenia;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface ITaskService
	{
		void AddLog(
			LormeniaConstants.TaskLogType logType, 
			string format, 
			params object[] args);
		void AddLog(string format, params object[] args);
		bool IsAbortPending { get; }
	
		void SetPercentageCompleted(int percentage);
	}
}
