/*
 * Declares two calls keyed by a respondent GUID string: a status transition within a company and a
 * redirect URL lookup.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface ICintRespondentManager
	{
		void FulfillmentRespondentsTransition(int companyId, string respondentGuid, string status);
		String GetRedirectUrl(string respondentGuid);
	}
}
