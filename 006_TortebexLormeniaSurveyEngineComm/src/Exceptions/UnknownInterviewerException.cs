/*
 * Signals an interviewer the engine does not recognise; it is a SurveyEngineException subtype with
 * no added state and forwards every constructor argument to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    [Serializable]
    public class UnknownInterviewerException : SurveyEngineException
    {
        public UnknownInterviewerException()
        {
        }

        public UnknownInterviewerException(string message)
            : base(message)
        {
        }

        public UnknownInterviewerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected UnknownInterviewerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
