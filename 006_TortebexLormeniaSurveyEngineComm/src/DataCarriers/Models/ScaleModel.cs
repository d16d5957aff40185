using System;
using Newtonsoft.Json;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    [Serializable]
    public class ScaleModel : IAnswerModel
    {
        public string Code { get; set; }

        /// <summary>
        /// Null means the scale point has no score, which is different from a score of 0.
        /// </summary>
        public double? Score { get; set; }

        public LangObj Text { get; set; }

        /// <summary>
        /// Indicates that this axis represents a header of a composite scale. The header is localized string without arrows
        /// </summary>
        public bool IsGroupHeader { get; set; }

        /// <summary>
        /// Indicates if the scale is a part of a composite scale. Top and bottom labels must be omitted in the scale
        /// </summary>
        public bool IsInGroup { get; set; }

        /// <summary>
        /// Settings of separate images (or icons) to be set instead of regular text labels of a scale
        /// </summary>
        public AnswerImagesSettings ImagesSettings { get; set; }

        public string StyleName { get; set; }

        public string BackgroundColor { get; set; }

    }
}
