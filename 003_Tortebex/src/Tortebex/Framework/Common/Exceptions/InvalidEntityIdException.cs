using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Tortebex.Framework.Common.Exceptions
{
    /// <summary>
    /// Use this exception to indicate that a parameter could not be resolved to a valid EntityId
    /// </summary>
    [Serializable]
    public class InvalidEntityIdException : TorteBexApplicationException
    {
        /// <summary>
        /// Constructs an <see cref="InvalidEntityIdException"/> with a detailed message text
        /// </summary>
        /// <param name="message">Detailed message text</param>
        public InvalidEntityIdException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructs an <see cref="InvalidEntityIdException"/> with a detailed message text
        /// </summary>
        /// <param name="message">Detailed message text</param>
        /// <param name="innerException">Separate exception instigator causing this exception</param>
        public InvalidEntityIdException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor needed for a [Serializable] exception to round-trip; the
        /// class adds no fields of its own.
        /// </summary>
        protected InvalidEntityIdException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public InvalidEntityIdException()
        {
        }

        /// <summary>
        /// Adds no state beyond the base, so it only delegates; callers must hold serialization
        /// formatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
