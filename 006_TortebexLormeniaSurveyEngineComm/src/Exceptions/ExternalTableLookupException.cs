using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    /// <summary>
    /// Exception raised from Survey Engine when it is unable to retrieve data from external tables
    /// </summary>
    [Serializable]
    public class ExternalTableLookupException : SurveyEngineException
    {
        /// <summary>
        /// Serializable so it can cross serialization boundaries; the protected constructor
        /// restores it from serialized data.
        /// </summary>
        public ExternalTableLookupException()
        {
        }

        public ExternalTableLookupException(string message)
            : base(message)
        {
        }

        public ExternalTableLookupException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// No extra fields, so the base class restores all the state.
        /// </summary>
        protected ExternalTableLookupException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
