/*
 * Reports a random data generation failure as a SurveyEngineException subtype with no added state;
 * the constructors only forward their arguments to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    [Serializable]
    public class RandomDataGeneratorException : SurveyEngineException
    {
        public RandomDataGeneratorException()
        {
        }

        public RandomDataGeneratorException(string message)
            : base(message)
        {
        }

        public RandomDataGeneratorException(string message, Exception e)
            : base(message, e)
        {
        }

        protected RandomDataGeneratorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
