/*
 * Contract for saving one respondent's response values and control values for a project.
 */
using System.Collections;

namespace Lormenia.SurveyEngine.Mobile.Data
{
	public interface IMobileResponseWriter
	{
		void Write(string projectId, int responseId, int respondentId, Hashtable responseValues, Hashtable responseControlValues);
	}
}
