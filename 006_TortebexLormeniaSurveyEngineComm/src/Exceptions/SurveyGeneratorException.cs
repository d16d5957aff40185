/*
 * Reports survey generation failures. It derives from TorteBexApplicationException instead of
 * SurveyEngineException, so a handler that catches only SurveyEngineException will not catch it.
 */
using System;
using System.Runtime.Serialization;
using Tortebex.Framework.Common.Exceptions;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    [Serializable]
    public class SurveyGeneratorException : TorteBexApplicationException
    {
        public SurveyGeneratorException()
        {
        }

        public SurveyGeneratorException(string message)
            : base(message)
        {
        }

        public SurveyGeneratorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected SurveyGeneratorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
