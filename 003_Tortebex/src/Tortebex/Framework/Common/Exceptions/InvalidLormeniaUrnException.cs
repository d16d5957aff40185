using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Tortebex.Framework.Common.Exceptions
{
    /// <summary>
    /// Use this exception to inform the callee that a Lormenia-compatible URN 
    /// passed as an argument was invalid.
    /// 
    /// It is used in favor of the Core .NET exception UriFormatException as errors in our custom DefId and related
    /// URN strings cause strange exceptions.
    /// </summary>
    [Serializable]
    public class InvalidLormeniaUrnException : TorteBexApplicationException
    {
        /// <summary>
        /// Creates an instance of <see cref="InvalidLormeniaUrnException"/> with a simple string message
        /// </summary>
        /// <param name="message"></param>
        public InvalidLormeniaUrnException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="InvalidLormeniaUrnException"/> with a simple string message
        /// and an inner exception for further traceability
        /// </summary>
        /// <param name="message">The specific error message text</param>
        /// <param name="innerException">A serious exception that must be performed by the parent of this instance.</param>
        public InvalidLormeniaUrnException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor needed for a [Serializable] exception to round-trip; the
        /// class has no extra fields, so base restores everything.
        /// </summary>
        protected InvalidLormeniaUrnException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public InvalidLormeniaUrnException()
        {
        }

        /// <summary>
        /// The override only delegates to the base class. The attribute demands serialization
        /// formatter permission from callers that serialize this exception.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
