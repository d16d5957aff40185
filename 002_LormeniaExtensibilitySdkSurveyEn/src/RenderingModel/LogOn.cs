/*
 * Combines a user id question, an optional password question and an optional language choice;
 * UserId is always written, the other two only when set.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class LogOn : Question
    {
        [DataMember(Order = 1)]
        public OpenQuestion UserId { get; set; }

        [DataMember(Order = 2, IsRequired = false, EmitDefaultValue = false)]
        public PasswordQuestion Password { get; set; }

        [DataMember(Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public SingleQuestion Language { get; set; }
    }
}
