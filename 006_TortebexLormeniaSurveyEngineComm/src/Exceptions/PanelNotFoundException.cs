/*
 * Adds no state to SurveyEngineException, so handlers catching the base type also receive it; each
 * constructor forwards its message, inner exception or serialization data unchanged to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    /// <summary>
    /// Exception raised from Survey Engine when a Panel cannot be found.
    /// </summary>
    [Serializable]
    public class PanelNotFoundException : SurveyEngineException
    {
        public PanelNotFoundException()
        {
        }

        public PanelNotFoundException(string message)
            : base(message)
        {
        }

        public PanelNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected PanelNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
