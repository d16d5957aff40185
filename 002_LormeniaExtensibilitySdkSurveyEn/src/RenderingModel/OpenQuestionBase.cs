/*
 * Abstract base holding the optional MaxLength and the form Key shared by open-text questions;
 * MaxLength has no Order, so it is written before Key.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public abstract class OpenQuestionBase : Question, IMaxLength, IKey
    {
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? MaxLength { get; set; }

        [DataMember(Order = 7)]
        public string Key { get; set; }
    }
}
