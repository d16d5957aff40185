/*
 * Describes a grid question: its rows come as answers from QuestionWithAnswers, along with a list
 * of Scales and flags that choose its display, such as drop-down, slider, star rating, grid bars,
 * carousel or horizontal rating scale.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    [KnownType(typeof(HeaderScale))]
    public class GridQuestion : QuestionWithAnswers, IDropDown, ISlider, IHorizontalRatingScale
    {
        private List<Scale> scales = new List<Scale>();

        /// <summary>
        /// Scales and Slider have no Order, so they are written before this class's ordered
        /// members.
        /// </summary>
        [DataMember]
        public List<Scale> Scales
        {
            get { return scales; }
            set { scales = value; }
        }

        [DataMember(Order = 8, IsRequired = false, EmitDefaultValue = false)]
        public bool DropDown { get; set; }

        [DataMember(Order = 9, IsRequired = false, EmitDefaultValue = false)]
        public string DropDownSelectPrompt { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool Slider { get; set; }

        [DataMember(Order = 10, IsRequired = false, EmitDefaultValue = false)]
        public bool StarRating { get; set; }

        [DataMember(Order = 11, IsRequired = false, EmitDefaultValue = false)]
        public bool GridBars { get; set; }

        [DataMember(Order = 12, IsRequired = false, EmitDefaultValue = false)]
        public bool Carousel { get; set; }

        /// <summary>
        /// Unlike the flags around it, GridBarsExcludeNonWeighted is written even when false.
        /// </summary>
        [DataMember(Order = 13, IsRequired = false)]
        public bool GridBarsExcludeNonWeighted { get; set; }

        [DataMember(Order = 14, IsRequired = false, EmitDefaultValue = false)]
        public bool HorizontalRatingScale { get; set; }

        [DataMember(Order = 15, IsRequired = false, EmitDefaultValue = false)]
        public bool HorizontalRatingScaleExcludeNonScored { get; set; }
    }
}
