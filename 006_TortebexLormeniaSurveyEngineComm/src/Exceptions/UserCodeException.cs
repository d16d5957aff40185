/*
 * Carries a failure of survey user code. It can be tagged with the id of the node whose code
 * failed and with a script error detail, and its four public constructors follow those of
 * Exception.
 */
using System;
using System.Runtime.Serialization;
using Tortebex.Lormenia.Authoring.SurveyScripting;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    /// <summary>
    /// Exception raised when survey user code (scripts, conditions, expressions) fails at run time.
    /// </summary>
    [Serializable]
    public class UserCodeException : Exception
    {
        public UserCodeException()
        {
        }

        public UserCodeException(string message)
            : base(message)
        {
        }

        public UserCodeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public UserCodeException(string message, Exception innerException, string nodeId)
            : base(message, innerException)
        {
            NodeId = nodeId;
        }

        protected UserCodeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Only the four-argument constructor sets this, so it stays null after the others.
        /// </summary>
        public string NodeId { get; private set; }

        public ScriptError ScriptError { get; set; }
    }
}
