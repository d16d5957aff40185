/*
 * Exposes respondent values as a read-only string, plus two flags that callers can both read and
 * set.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    public interface IInitialRequestRespondent
    {
        string RespondentValuesString { get; }
        bool IsGetRespondentUrlCalled { get; set; }
        bool IsImageUploadQuestionRendered { get; set; }
    }
}
