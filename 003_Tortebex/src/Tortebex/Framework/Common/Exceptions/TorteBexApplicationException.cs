/*
 * Exception that can carry an ExceptionId string beside the message and inner exception. Only the
 * four-argument constructor sets ExceptionId; the others leave it null.
 */
using System;
using System.Runtime.Serialization;

namespace Tortebex.Framework.Common.Exceptions
{
    /// <summary>
    /// Base of the framework's own application exceptions.
    /// </summary>
    [Serializable]
    public class TorteBexApplicationException : Exception
    {
        public TorteBexApplicationException()
        {
        }

        public TorteBexApplicationException(string message) : base(message)
        {
        }

        public TorteBexApplicationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public TorteBexApplicationException(string message, Exception innerException, string exceptionId) : base(message, innerException)
        {
            ExceptionId = exceptionId;
        }

        /// <summary>
        /// Called when an instance is deserialized; it hands the stored data to Exception's own
        /// serialization constructor.
        /// </summary>
        protected TorteBexApplicationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public string ExceptionId { get; private set; }
    }
}
