/*
 * One answer option: code, optional score, left and right text, form field names, other and
 * exclusive flags, group code, image settings and style. The obsolete Other object is kept next to
 * the newer OtherFieldName and IsOther properties.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class AnswerViewModel
    {
        public string Code { get; set; }
        /// <summary>
        /// Nullable, so an answer can have no score.
        /// </summary>
        public double? Score { get; set; }
        public string Text { get; set; }
        public string RightText { get; set; }
        public string FieldName { get; set; }
        public string OtherFieldName { get; set; }
        
        /// <summary>
        /// Use props: OtherFieldName, IsOther
        /// </summary>
        [System.Obsolete]
        public OtherAnswerViewModel Other { get; set; }
        public bool IsOther { get; set; }
        public bool IsExclusive { get; set; }
        /// <summary>
        /// Holds a group code as a plain string rather than a reference to an AnswerGroupViewModel.
        /// </summary>
        public string GroupCode { get; set; }
        public AnswerImagesSettingsViewModel ImagesSettings { get; set; }

        public string StyleName { get; set; }
        public string BackgroundColor { get; set; }
    }
}
