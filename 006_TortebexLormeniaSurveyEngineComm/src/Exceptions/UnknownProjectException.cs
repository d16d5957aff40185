/*
 * Signals a project the engine does not recognise; it adds no state and forwards each
 * constructor's arguments unchanged to SurveyEngineException.
 */
using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    [Serializable]
    public class UnknownProjectException : SurveyEngineException
    {
        public UnknownProjectException()
        {
        }

        public UnknownProjectException(string message)
            : base(message)
        {
        }

        public UnknownProjectException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected UnknownProjectException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
