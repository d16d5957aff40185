/*
 * Reports a primary key constraint violation as a SurveyEngineException subtype with no extra
 * state; the constructors only forward the message, inner exception or serialization data to the
 * base.
 */
using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    [Serializable]
    public class PrimaryKeyConstraintViolationException : SurveyEngineException
    {
        public PrimaryKeyConstraintViolationException()
        {
        }

        public PrimaryKeyConstraintViolationException(string message)
            : base(message)
        {
        }

        public PrimaryKeyConstraintViolationException(string message, Exception e)
            : base(message, e)
        {
        }

        protected PrimaryKeyConstraintViolationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
