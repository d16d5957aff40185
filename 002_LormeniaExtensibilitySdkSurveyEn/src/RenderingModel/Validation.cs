/*
 * Immutable pairing of a ValidationRule with an optional message, set once by the constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class Validation
    {
        public Validation(ValidationRule rule, string message)
        {
            Rule = rule;
            Message = message;
        }

        [DataMember(Order = 1)]
        public ValidationRule Rule { get; private set; }

        [DataMember(Order = 2, IsRequired = false, EmitDefaultValue = false)]
        public string Message { get; private set; }
    }
}
