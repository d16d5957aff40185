using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    /// <summary>
    /// Single-choice question over the inherited Answers, adding Key and Value, drop-down, slider
    /// and rating-scale settings, and NonScoredAnswerIndexes.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "")]
    public class SingleQuestion : QuestionWithAnswers, IKey, IKeyValue, IDropDown, ISlider, IHorizontalRatingScale
    {
        /// <summary>
        /// Orders 7 to 13 do not clash with Question's, because base members are written before
        /// derived ones; this one Key also serves both IKey and IKeyValue.
        /// </summary>
        [DataMember(Order = 7)]
        public string Key { get; set; }

        [DataMember(Order = 8, IsRequired = false, EmitDefaultValue = false)]
        public string Value { get; set; }

        [DataMember(Order = 9, IsRequired = false, EmitDefaultValue = false)]
        public bool DropDown { get; set; }

        [DataMember(Order = 10, IsRequired = false, EmitDefaultValue = false)]
        public string DropDownSelectPrompt { get; set; }

        /// <summary>
        /// Having no Order, it is written before Key among this class's members.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool Slider { get; set; }

        [DataMember(Order = 11, IsRequired = false, EmitDefaultValue = false)]
        public bool HorizontalRatingScale { get; set; }

        [DataMember(Order = 12, IsRequired = false, EmitDefaultValue = false)]
        public bool HorizontalRatingScaleExcludeNonScored { get; set; }

        [DataMember(Order = 13, IsRequired = false, EmitDefaultValue = false)]
        public int[] NonScoredAnswerIndexes { get; set; }
    }
}
