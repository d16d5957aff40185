/*
 * Holds the default, hover and selected image URLs of an answer, each left out of serialized
 * output when null.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class AnswerImages
    {
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string DefaultUrl { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string HoverUrl { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string SelectedUrl { get; set; }

        /// <summary>
        /// Returns a new instance with the same three URL strings; strings are immutable, so later
        /// changes to either object leave the other unchanged.
        /// </summary>
        public AnswerImages Clone()
        {
            return new AnswerImages
                   {
                       DefaultUrl = DefaultUrl,
                       HoverUrl = HoverUrl,
                       SelectedUrl = SelectedUrl
                   };
        }
    }
}
