/*
 * Gets and sets string variables by key, scoped either to a project or to an interviewer id that
 * may be null.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IDeviceVariablesProvider
	{
		string GetSurveyDeviceVariable(string projectId, string key);
		void SetSurveyDeviceVariable(string projectId, string key, string val);

	    string GetUserDeviceVariable(int? interviewerId, string key);
	    void SetUserDeviceVariable(int? interviewerId, string key, string val);
	}
}
