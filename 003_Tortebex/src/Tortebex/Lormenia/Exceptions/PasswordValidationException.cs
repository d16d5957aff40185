/*
 * An exception type derived from SecurityException. Each constructor forwards its arguments
 * unchanged, including the optional exception id. Handlers that catch SecurityException also catch
 * it, and the protected constructor supports deserialization.
 */
using System;
using System.Runtime.Serialization;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Exceptions
{
	[Serializable]
	[WSIgnore]
	public class PasswordValidationException : SecurityException
	{

		public PasswordValidationException()
		{
		}

		public PasswordValidationException(string message) :
			base(message)
		{
		}

		public PasswordValidationException(string message, Exception inner) :
			base(message, inner)
		{
		}

		public PasswordValidationException(string message, Exception inner, string exceptionId) :
			base(message, inner, exceptionId)
		{
		}

		protected PasswordValidationException(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
		}
	}
}
