/*
 * Exception hierarchy rooted at SelfCompMobileException, so one catch clause covers every
 * app-specific error. Subclasses mark sync failures, HTTP failures carrying a status code,
 * database migration errors, message parameter problems and media capture errors. Most repeat the
 * base constructors, while the message parameter exceptions build their own message from a type or
 * key.
 */
using System;
using System.Net;

namespace CoreLibrary.App
{
    public class SelfCompMobileException : Exception
    {
        public SelfCompMobileException()
        {
        }
        public SelfCompMobileException(string message)
            : base(message)
        {
        }

        public SelfCompMobileException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class SelfCompMobileSyncException : SelfCompMobileException
    {
        public SelfCompMobileSyncException()
        {
        }
        public SelfCompMobileSyncException(string message)
            : base(message)
        {
        }

        public SelfCompMobileSyncException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class SelfCompMobileHttpException : SelfCompMobileException
    {
        /// <summary>
        /// Status code supplied at construction, for handlers that branch on the HTTP result.
        /// </summary>
        public HttpStatusCode ResponseCode { get; set; }

        public SelfCompMobileHttpException(string message, HttpStatusCode responseCode) : base(message)
        {
            ResponseCode = responseCode;
        }
    }

    public class DatabaseMigrationException : SelfCompMobileException
    {
        public DatabaseMigrationException()
        {
        }

        public DatabaseMigrationException(string message)
            : base(message)
        {
        }

        public DatabaseMigrationException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class InvalidMessageParamTypeException : SelfCompMobileException
    {
        /// <summary>
        /// The message names the full name of the type the parameter could not be cast to.
        /// </summary>
        public InvalidMessageParamTypeException(Type castTo) : base($"Cannot cast message param to [{castTo.FullName}]")
        {
        }
    }

    public class MessageParamNotExistException: SelfCompMobileException
    {
        /// <summary>
        /// The message embeds the key through its string form.
        /// </summary>
        public MessageParamNotExistException(MessageParamKey key) : base($"Message does not contains key - {key}")
        {
        }
    }

    public class MediaCaptureException : SelfCompMobileException
    {
        public MediaCaptureException(string message) : base(message)
        {
        }
    }
}
