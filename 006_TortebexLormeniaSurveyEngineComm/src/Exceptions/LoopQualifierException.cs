using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    /// <summary>
    /// Exception raised when a loop relevant operator is used outside a descendant of a loop qualifier.
    /// Applies to operators: #Current, #Answer, #Loop
    /// </summary>
    [Serializable]
    public class LoopQualifierException : SurveyEngineException
    {
        /// <summary>
        /// The three standard constructors, plus serialization, match every other engine exception.
        /// </summary>
        public LoopQualifierException()
        {
        }

        public LoopQualifierException(string message)
            : base(message)
        {
        }

        public LoopQualifierException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected LoopQualifierException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
