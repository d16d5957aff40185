namespace Tortebex.Lormenia.SurveyEngine.Common
{
	/// <summary>
	/// Common names for base tags of <see cref="Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.SurveyLayout"/> elements.
	/// Different survey layout objects (QuestionLayout, PageLayout, PlaceholderDefinition, etc.) 
	/// has the concept of 'BaseTag' - root tag for tag-based layouts.
	/// You can use these constants if you do not want to specify exact file tags,
	/// but prefer checking for the base tags.
	/// </summary>
	public static class SurveyLayoutConstants
	{
		#region XWA output tag definitions

		/// <summary>
		/// Every XWA output container defaults to div; only the title tags below differ.
		/// </summary>
		public const string DefaultSurveyProgressBarTagName = "div";

		public const string DefaultSurveyContinueLinkTagName = "div";

		public const string DefaultSurveyHelpLinkTagName = "div";

		public const string DefaultSurveyNavigationTagName = "div";

		public const string DefaultSurveyPageAreaTagName = "div";

		public const string DefaultSurveyPageErrorTagName = "div";

		public const string DefaultSurveyQuestionErrorTagName = "div";

		public const string DefaultSurveyQuestionFormInputsTagName = "div";

		public const string DefaultSurveyQuestionInstructionTagName = "div";

		public const string DefaultSurveyQuestionTextTagName = "div";

		/// <summary>
		/// In the normal layout the question title is an h2. The WAI variant below renders it as a
		/// span instead.
		/// </summary>
		public const string DefaultSurveyQuestionTitleTagName = "h2";

		public const string DefaultSurveyQuestionTitleTagNameWAI = "span";

		public const string DefaultSurveySurveyNameTagName = "div";

		public const string DefaultSurveyPoweredByTagName = "div";

		/// <summary>
		/// The page title is a plain div here. The WAI variant below makes it the h1.
		/// </summary>
		public const string DefaultSurveyPageTitleTagName = "div";

		public const string DefaultSurveyPageTitleTagNameWAI = "h1";

		/// <summary>
		/// default 'div' tag for <see cref="Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.QuestionLayout.OutputTag"/>
		/// </summary>
		public const string DefaultQuestionLayoutTagName = "div";

		#endregion Xwa tags
	}
}
