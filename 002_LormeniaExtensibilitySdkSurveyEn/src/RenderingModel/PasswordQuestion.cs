/*
 * An OpenQuestionBase with a Cols value, written even when 0.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class PasswordQuestion : OpenQuestionBase
    {
        [DataMember(IsRequired = false)]
        public int Cols { get; set; }
    }
}
