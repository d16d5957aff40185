/*
 * Returns fresh empty respondent info: IsValid is false, with no user id or variables.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support.ExternalRespondent
{
    public class QuasiRespondentInfoProvider : IExternalRespondentInfoProvider
    {
        public ExternalRespondentInfo GetExternalRespondentInfo()
        {
            return new ExternalRespondentInfo();
        }
    }
}
