/*
 * Carries the loop context that could not be restored alongside the engine error. The two-argument
 * and three-argument constructors store it. GetObjectData writes it under the key "LoopContext",
 * and the serialization constructor reads that same key, so the key must match in both places.
 * Message appends the context on its own line only when it is non-empty.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    /// <summary>
    /// Exception raised from Survey Engine when it is unable to restore loop context
    /// </summary>
    [Serializable]
    public class RestoreLoopContextException : SurveyEngineException, ISerializable
    {
        /// <summary>
        /// Stays null when a constructor without a loop context is used, and Message then returns
        /// the base text as is.
        /// </summary>
        private string loopContext;

        public RestoreLoopContextException()
        {
        }

        public RestoreLoopContextException(string message)
            : base(message)
        {
        }

        public RestoreLoopContextException(string message, string loopContext)
            : base(message)
        {
            this.loopContext = loopContext;
        }

        public RestoreLoopContextException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public RestoreLoopContextException(string message, string loopContext, Exception innerException)
            : base(message, innerException)
        {
            this.loopContext = loopContext;
        }

        protected RestoreLoopContextException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Must use the same key that GetObjectData writes; otherwise the context is lost on
            // deserialization.
            this.loopContext = info.GetString("LoopContext");
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            base.GetObjectData(info, context);

            info.AddValue("LoopContext", this.loopContext, typeof(String));
        }

        public override string Message
        {
            get
            {
                string baseMsg = base.Message;

                // Example: message "Restore failed" with context "L1" gives "Restore failed", a
                // newline, then "LoopContext: L1", formatted with invariant culture. A null or
                // empty context leaves the message untouched.
                if (!string.IsNullOrEmpty(this.loopContext))
                {
                    return baseMsg + Environment.NewLine + string.Format(CultureInfo.InvariantCulture, 
                                                       "LoopContext: {0}", this.loopContext);
                }

                return baseMsg;
            }
        }

        public virtual string LoopContext
        {
            get
            {
                return this.loopContext;
            }
        }
    }
}
