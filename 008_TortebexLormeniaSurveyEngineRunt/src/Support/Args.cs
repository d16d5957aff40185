/*
 * Plain argument holders passed to listeners. They carry a changed answer with its declarator and
 * its new and old values, a closed response with its respondent and response set, a chart data
 * update with no payload, and a validation request with its executor.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    public class ResponseUpdatedArgs
    {
        public ResponseUpdatedArgs( Declarator decl, string newValue, string oldValue)
        {
            Decl = decl;
            NewValue = newValue;
            OldValue = oldValue;
        }

        public Declarator Decl { get; set; }
        public string NewValue { get; set; }
        public string OldValue { get; set; }
    }

    public class ResponseClosedArgs
    {
        public IRespondent Respondent { get; set; }

        public IResponseSet ResponseSet { get; set; }

        public bool InMemory { get; set; }
    }

    public class ChartDataUpdateArgs
    {
    }

    public class RequestValidationArgs
    {
        public Executor Executor { get; set; }
    }
}
