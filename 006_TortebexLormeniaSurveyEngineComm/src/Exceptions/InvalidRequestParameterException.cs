/*
 * Carries an optional parameter name with an engine error so that the name survives serialization
 * and shows up in the message text. The constructors that accept a name store it. GetObjectData
 * writes it under the key "ParamName", and the serialization constructor reads it back under the
 * same key, so both places must keep that key in step. Message adds the name on a new line only
 * when it is non-empty.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    /// <summary>
    /// The exception that is thrown when something unexpected happens during the request response processing in the server.
    /// </summary>
    [Serializable]
    public class InvalidRequestParameterException : SurveyEngineException, ISerializable
    {
        /// <summary>
        /// Stays null when a constructor without a parameter name is used, and Message then returns
        /// the base text unchanged.
        /// </summary>
        private string m_paramName;

        public InvalidRequestParameterException()
        {
        }

        public InvalidRequestParameterException(string message)
            : base(message)
        {
        }

        public InvalidRequestParameterException(string message, string paramName)
            : base(message)
        {
            m_paramName = paramName;
        }

        public InvalidRequestParameterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public InvalidRequestParameterException(string message, string paramName, Exception innerException)
            : base(message, innerException)
        {
            m_paramName = paramName;
        }

        protected InvalidRequestParameterException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the key that GetObjectData writes. Renaming either side breaks the round trip
            // of the name.
            m_paramName = info.GetString("ParamName");
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            base.GetObjectData(info, context);

            info.AddValue("ParamName", m_paramName, typeof(String));
        }

        public override string Message
        {
            get
            {
                string baseMsg = base.Message;

                // Example: message "Bad value" with name "id" gives "Bad value", a newline, then
                // "Parameter name: id". The format uses invariant culture, so the suffix does not
                // vary by locale.
                if (!string.IsNullOrEmpty(m_paramName))
                {
                    return baseMsg + Environment.NewLine + string.Format(CultureInfo.InvariantCulture,
                                                       "Parameter name: {0}", m_paramName);
                }

                return baseMsg;
            }
        }

        public virtual string ParamName
        {
            get
            {
                return m_paramName;
            }
        }
    }
}
