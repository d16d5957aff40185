/*
 * Logs the state held by a SurveyMonitor object.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface ISurveyMonitorLogger
	{
		void Log(SurveyMonitor monitor);
	}
}
