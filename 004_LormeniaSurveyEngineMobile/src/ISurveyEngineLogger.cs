using System;

namespace Lormenia.SurveyEngine.Mobile
{
	/// <summary>
	/// Support logging SurveyEngine events for host application, including SurveyEngine and SurveyEngine.Mobile
	/// </summary>
	public interface ISurveyEngineLogger
	{
		/// <summary>
		/// Log SurveyEngine event from host application
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="exception">exception</param>
		void LogSurveyEngineEvent(string message, Exception exception = null);
	}
}
