/*
 * Marks a survey question as invalid; it derives from SurveyEngineException, so handlers catching
 * that base also catch it, and it offers the usual message, inner-exception and serialization
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    [Serializable]
    public class InvalidQuestionException : SurveyEngineException
    {
        public InvalidQuestionException()
        {
        }

        public InvalidQuestionException(string message)
            : base(message)
        {
        }

        public InvalidQuestionException(string message, Exception e)
            : base(message, e)
        {
        }

        protected InvalidQuestionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
