/*
 * Tells the engine that no initial request data is present, and turns each value-setting call into
 * a no-op. The response set and respondent are left exactly as passed in.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using System.Collections.Generic;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyInitialRequestService : IInitialRequestService
    {
        /// <summary>
        /// Answers false for any requestInfo, including null, because the argument is not read.
        /// </summary>
        public bool ContainsInitialRequestData(IFormInfo requestInfo)
        {
            return false;
        }

        /// <summary>
        /// The dictionaries passed to this setter and to the ones below are never read, so null or
        /// empty dictionaries behave the same as full ones.
        /// </summary>
        public void SetResponseControlValues(IResponseSet rs, Dictionary<string, string> responseControlValues)
        {
        }

        public void SetResponseValues(IDeclaratorProvider declaratorStatementManager, IResponseSet rs, Dictionary<string, string> responseValues)
        {
        }

        public void SetRespondentValues(IRespondent dbRespondent, Dictionary<string, string> respondentValues)
        {
        }

        public void InitializeInitialRespondent(IRespondent respondent, Dictionary<string, string> respondentValues)
        {
        }
    }
}
