/*
 * Declares a parameterless lookup returning an ExternalRespondentInfo; implementations choose its
 * source.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support.ExternalRespondent
{
    public interface IExternalRespondentInfoProvider
    {
        ExternalRespondentInfo GetExternalRespondentInfo();
    }
}
