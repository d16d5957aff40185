/*
 * Top-level layout settings for a survey. Three dictionaries hold page masters, question layouts
 * and page layouts; each is created empty along with the object and exposed read-only, so callers
 * add to them rather than replace them. String properties hold page master and question layout
 * names, and the page master and question layout dictionaries shown match keys case-insensitively.
 * Further settings cover style sheets, responsive options, logo URLs and a grid colour.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	[Serializable]
	public class SurveyLayout
	{
		#region Fields

		private PageMaster currentPageMaster;

		private QuestionLayout currentQuestionLayout;

		private PageLayout currentPageLayout;

		private string styleSheet;

		private string inlineStyleSheet;

		private string defaultPageMasterName;

		private string defaultQuestionLayoutName;

		private string loginPageMasterName;

		private string inlinePageMasterName;

		private PageMasterDictionary pageMasters = new PageMasterDictionary();

		private QuestionLayoutDictionary questionLayouts = new QuestionLayoutDictionary();

		private PageLayoutDictionary pageLayouts = new PageLayoutDictionary();

		private string gridColor;

		#endregion

		#region Properties

		public string DefaultPageMasterName
		{
			get => defaultPageMasterName;
            set => defaultPageMasterName = value;
        }

		public string DefaultQuestionLayoutName
		{
			get => defaultQuestionLayoutName;
            set => defaultQuestionLayoutName = value;
        }

		public string LoginPageMasterName
		{
			get => loginPageMasterName;
            set => loginPageMasterName = value;
        }

		public string InlinePageMasterName
		{
			get => inlinePageMasterName;
            set => inlinePageMasterName = value;
        }

		public string StyleSheet
		{
			get => styleSheet;
            set => styleSheet = value;
        }

		public string InlineStyleSheet
		{
			get => inlineStyleSheet;
            set => inlineStyleSheet = value;
        }

		public PageMasterDictionary PageMasters => pageMasters;

        public QuestionLayoutDictionary QuestionLayouts => questionLayouts;

        public PageLayoutDictionary PageLayouts => pageLayouts;

        /// <summary>
        /// Null until assigned. GetRenderingVersionOrFallback accepts null and then returns "v1".
        /// </summary>
        public ResponsiveLayoutSettings ResposiveLayoutSettings { get; set; }

        public bool IsEasyLayout { get; set; }

		public string LogoUrlTop { get; set; }

		public string LogoUrlBottom { get; set; }

		public bool Responsive { get; set; }

		public string GridColor
		{
			get => gridColor;
            set => gridColor = value;
        }
        #endregion
    }
}
