/*
 * Acts as the common base for the engine exceptions here that derive from it; it adds nothing to
 * Exception, so catching it covers subclasses such as the unknown project or respondent errors.
 */
using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    [Serializable]
    public class SurveyEngineException : Exception
    {
        public SurveyEngineException()
        {
        }

        public SurveyEngineException(string message)
            : base(message)
        {
        }

        public SurveyEngineException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected SurveyEngineException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
