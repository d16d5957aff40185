/*
 * Signals a URL whose format the engine rejects; it adds no state to SurveyEngineException and
 * passes the message, inner exception or serialization data straight to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    [Serializable]
    public class InvalidUrlFormatException : SurveyEngineException
    {
        public InvalidUrlFormatException()
        {
        }

        public InvalidUrlFormatException(string message)
            : base(message)
        {
        }

        public InvalidUrlFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected InvalidUrlFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
