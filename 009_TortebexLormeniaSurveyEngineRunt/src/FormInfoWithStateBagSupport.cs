/*
 * Form-info base that reads values either from a survey state bag or from request parameters.
 * LoadStateBag fills the bag from the encoded __sid__ value. GetString then asks the bag, for each
 * key and execution mode, whether to answer from the bag or fall back to the request.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public abstract class FormInfoWithStateBagSupport : FormInfoBase
    {
        protected SurveyStateBag StateBag = new SurveyStateBag();

        protected abstract string GetRequestParamString(string key);

        protected void LoadStateBag()
        {
            // External respondents skip loading entirely, which leaves the bag as it was
            // constructed.
            if (FormInfoProvider.CurrentFormInfo.ExternalRespondent)
            {
                return;
            }

            string input = GetStateBagString();
            // An empty or missing state string leaves the bag untouched rather than loading it.
            if (!string.IsNullOrEmpty(input))
            {
                StateBag.LoadStateBagFromString(input);
            }
        }

        protected virtual string GetStateBagString()
        {
            return GetString("__sid__");
        }

        public override string GetString(string key)
        {
            if (StateBag.GetReadFromStateBag(key, SurveyExecutionMode))
            {
                return ((Tortebex.Framework.Collections.StateBag)StateBag)[key];
            }

            return GetRequestParamString(key);
        }
    }
}
