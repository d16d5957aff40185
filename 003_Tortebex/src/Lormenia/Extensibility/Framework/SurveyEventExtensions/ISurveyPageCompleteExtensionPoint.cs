/*
 * A hook called when a survey page completes, given the client IP, request key-value data and the
 * respondent id.
 */
using System.Collections.Specialized;

namespace Lormenia.Extensibility.Framework.SurveyEventExtensions
{
    public interface ISurveyPageCompleteExtensionPoint
    {
        void PageCompleteEvent(string ipAddress, NameValueCollection requestInfoKeysAndValues, int respondentId);
    }
}
