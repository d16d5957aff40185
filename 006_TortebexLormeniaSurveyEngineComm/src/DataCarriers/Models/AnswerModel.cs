/*
 * Serializable data carrier for one answer option: a code, an optional score, field names,
 * language texts, display flags, image settings and styling. It holds no logic, and every member
 * is a settable auto-property.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    [Serializable()]
    public class AnswerModel : IAnswerModel
    {
        public string Code { get; set; }
        /// <summary>
        /// Nullable so an answer can carry no score at all, which differs from a score of zero.
        /// </summary>
        public double? Score { get; set; }
        public string FieldName { get; set; }
        public string OtherFieldName { get; set; }
        public LangObj Text { get; set; }
        public bool IsOther { get; set; }
        public bool IsExclusive { get; set; }
        public bool IsGroupHeader { get; set; }
        public bool IsInGroup { get; set; }
        public bool LockPosition { get; set; }
        public AnswerImagesSettings ImagesSettings { get; set; }
        public LangObj RightText { get; set; }
        public string StyleName { get; set; }

        public string BackgroundColor { get; set; }
    }
}
