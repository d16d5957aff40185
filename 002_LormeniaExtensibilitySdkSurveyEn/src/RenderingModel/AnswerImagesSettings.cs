/*
 * Holds whether answer images are used, plus their width and height as strings; each member is
 * left out of serialized output when false or null.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class AnswerImagesSettings
    {
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool UseAnswerImages { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ImageWidth { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ImageHeight { get; set; }
    }
}
