/*
 * Detects whether form info carries initial request data and applies name-to-value string
 * dictionaries to response sets and respondents. Setting response values also needs a declarator
 * provider.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IInitialRequestService
  {
		bool ContainsInitialRequestData(IFormInfo requestInfo);
    void SetResponseControlValues(IResponseSet rs, Dictionary<string, string> responseControlValues);
    void SetResponseValues(IDeclaratorProvider declaratorStatementManager, IResponseSet rs, Dictionary<string, string> responseValues);
    void SetRespondentValues(IRespondent dbRespondent, Dictionary<string, string> respondentValues);
    void InitializeInitialRespondent(IRespondent respondent, Dictionary<string, string> respondentValues);
  }
}
