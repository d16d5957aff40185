/*
 * Serializable scale point: Code and Text, colour, weighting and header flags, and the three image
 * strings of IAnswerImages, in Order 1 to 8.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class Scale : IListMember, IAnswerImages
    {
        [DataMember(Order = 1)]
        public string Code { get; set; }

        /// <summary>
        /// IsRequired = false alone does not omit it: EmitDefaultValue keeps its default of true,
        /// so a null Text is still written, unlike the members below.
        /// </summary>
        [DataMember(Order = 2, IsRequired = false)]
        public string Text { get; set; }

        [DataMember(Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public string BgColor { get; set; }

        [DataMember(Order = 4, IsRequired = false, EmitDefaultValue = false)]
        public bool IsWeighted { get; set; }

        [DataMember(Order = 5, IsRequired = false, EmitDefaultValue = false)]
        public bool HasHeader { get; set; }

        [DataMember(Order = 6, IsRequired = false, EmitDefaultValue = false)]
        public string DefaultImage { get; set; }

        [DataMember(Order = 7, IsRequired = false, EmitDefaultValue = false)]
        public string HoverImage { get; set; }

        [DataMember(Order = 8, IsRequired = false, EmitDefaultValue = false)]
        public string SelectedImage { get; set; }
    }
}
