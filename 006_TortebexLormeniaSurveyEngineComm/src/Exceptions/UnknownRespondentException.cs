/*
 * Signals a respondent the engine does not recognise; it is a stateless SurveyEngineException
 * subtype whose constructors only forward their arguments.
 */
using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    [Serializable]
    public class UnknownRespondentException : SurveyEngineException
    {
        public UnknownRespondentException()
        {
        }

        public UnknownRespondentException(string message)
            : base(message)
        {
        }

        public UnknownRespondentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected UnknownRespondentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
