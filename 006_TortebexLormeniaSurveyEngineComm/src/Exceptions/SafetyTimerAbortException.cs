using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    /// <summary>
    /// Exception raised from Survey Engine when a project execution has been aborted by the safety timer.
    /// </summary>
    [Serializable]
    public class SafetyTimerAbortException : UserCodeException
    {
        /// <summary>
        /// Derives from the user-code exception, so handlers for user-code failures also see
        /// safety-timer aborts.
        /// </summary>
        public SafetyTimerAbortException()
        {
        }

        public SafetyTimerAbortException(string message)
            : base(message)
        {
        }

        public SafetyTimerAbortException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected SafetyTimerAbortException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
