/*
 * An exception type derived from TorteBexApplicationException. Every constructor passes its
 * message, inner exception and optional exception id straight to the base. The protected
 * serialization constructor lets the [Serializable] type be rebuilt by a formatter.
 */
using System;
using System.Runtime.Serialization;
using Tortebex.Framework;
using Tortebex.Framework.Common.Exceptions;

namespace Tortebex.Lormenia.Exceptions
{
	[Serializable]
	[WSIgnore]
	public class SecurityException : TorteBexApplicationException
	{
		public SecurityException()
		{
		}

		public SecurityException(string message) :
			base(message)
		{
		}

		public SecurityException(string message, Exception inner) :
			base(message, inner)
		{
		}

		public SecurityException(string message, Exception inner, string exceptionId) :
			base(message, inner, exceptionId)
		{
		}

		protected SecurityException(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
		}
	}
}
