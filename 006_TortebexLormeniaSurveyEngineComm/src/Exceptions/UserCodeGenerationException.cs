/*
 * Survey generator exception carrying a script error whose message copies the exception message,
 * plus an optional node id. Every public constructor builds the script error, and the getter
 * recreates an empty one whenever the field is null, so reading ScriptError never returns null.
 */
#region

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Tortebex.Lormenia.Authoring.SurveyScripting;

#endregion

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    [Serializable]
    public class UserCodeGenerationException : SurveyGeneratorException
    {
        // User code generation exceptions are surveyGen exceptions that do
        // not involve broken references to nodes -- thus the exception message
        // should present useful feedback on the error that occurred.

        public UserCodeGenerationException()
            : base()
        {
            // With no message given, the script error gets an empty string rather than null.
            this._scriptError=new ScriptError{Message=string.Empty};
        }

        public UserCodeGenerationException(string message)
            : base(message)
        {
            this._scriptError=new ScriptError{Message=message};
        }

        public UserCodeGenerationException(string message, Exception e)
            : base(message, e)
        {
            this._scriptError=new ScriptError{Message=message};
        }

        /// <summary>
        /// Chains to the message-and-inner constructor, so the script error already exists when the
        /// node id is stored.
        /// </summary>
        public UserCodeGenerationException(string message, Exception e, string nodeId)
            : this(message, e)
        {
            this._nodeId = nodeId;
        }

        /// <summary>
        /// Only base data is restored here, so after deserialization NodeId is null and ScriptError
        /// comes back as a new empty error.
        /// </summary>
        protected UserCodeGenerationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        private ScriptError _scriptError;

        private readonly String _nodeId;

        public String NodeId
        {
            get { return _nodeId; }
        }

        public ScriptError ScriptError
        {
            get
            {
                return _scriptError = _scriptError ?? new ScriptError{Message=string.Empty};
            }
            set
            {
                _scriptError = value;
            }
        }
    }
}
