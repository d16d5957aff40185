/*
 * Reports a failure while generating question code. It extends UserCodeGenerationException rather
 * than SurveyEngineException, so it is caught together with other user-code generation errors and
 * not by a SurveyEngineException handler.
 */
using System;
using System.Runtime.Serialization;
using Tortebex.Lormenia.Authoring.SurveyScripting;

namespace Tortebex.Lormenia.SurveyEngine.Common.Exceptions
{
    [Serializable]
    public class QuestionGeneratorException : UserCodeGenerationException
    {
        public QuestionGeneratorException()
        {
        }

        public QuestionGeneratorException(string message)
            : base(message)
        {
        }

        public QuestionGeneratorException(string message, Exception e)
            : base(message, e)
        {
        }

        /// <summary>
        /// Chains to the full constructor with a null inner exception, so a ScriptError is still
        /// attached.
        /// </summary>
        public QuestionGeneratorException(string message, string poetObjectId, string nodeId, ScriptTypes scriptType)
            : this(message, poetObjectId, nodeId, scriptType, null)
        {
        }
        public QuestionGeneratorException(string message, string poetObjectId, string nodeId, ScriptTypes scriptType, Exception e)
            : base(message, e, nodeId)
        {
            // Attaches a ScriptError built from the same message, with both position arguments set
            // to -1 and the type marked Documented, linking the error to the given object id, node
            // id and script type.
            ScriptError = new ScriptError(message, -1, -1, poetObjectId, nodeId, scriptType, null, ScriptErrorTypes.Documented);
        }

        protected QuestionGeneratorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
