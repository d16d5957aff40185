/*
 * Reports a proportion error as a SurveyEngineException subtype with no state of its own; each
 * constructor forwards its arguments unchanged to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    [Serializable]
    public class ProportionException : SurveyEngineException
    {
        public ProportionException()
        {
        }

        public ProportionException(string message)
            : base(message)
        {
        }

        public ProportionException(string message, Exception e)
            : base(message, e)
        {
        }

        protected ProportionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
