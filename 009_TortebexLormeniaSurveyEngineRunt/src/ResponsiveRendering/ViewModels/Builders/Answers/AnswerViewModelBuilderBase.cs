/*
 * Gives answer view-model builders two shared helpers: reading a field's display value through the
 * injected response reader, and prefixing answer text with its code when the page displays answer
 * codes.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers
{
    using Tortebex.Lormenia.SurveyEngine.Common;

    public abstract class AnswerViewModelBuilderBase
    {
        private readonly IResponseReader _responseReader;
        private readonly bool _displayAnswerCodes;

        protected AnswerViewModelBuilderBase(IResponseReader responseReader, bool displayAnswerCodes)
        {
            _responseReader = responseReader;
            _displayAnswerCodes = displayAnswerCodes;
        }

        protected string BuildAnswerValue(string fieldName)
        {
            return _responseReader.GetDisplayValue(fieldName);
        }

        protected string BuildAnswerText(string code, string text)
        {
            // With codes displayed, code "A1" and text "Yes" give "A1: Yes". A null or empty code
            // leaves the text unchanged.
            if (_displayAnswerCodes && !string.IsNullOrEmpty(code))
            {
                text = code + ": " + text;
            }

            return text;
        }
    }
}
