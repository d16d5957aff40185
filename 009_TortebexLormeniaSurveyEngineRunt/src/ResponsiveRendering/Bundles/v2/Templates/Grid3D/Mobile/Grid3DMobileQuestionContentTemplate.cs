/*
 * Writes each inner question of a 3D grid in turn, choosing a template from the inner view model's
 * type and its display flags. The text builds up in the template base's generation buffer, and
 * TransformText returns it.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using V1 = Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Mobile
{
	/// <summary>
	/// The narrow-screen 3D grid: each inner question is shown on its own under the row texts. The
	/// kinds this bundle has inner templates for use them; the others keep the v1 inner templates.
	/// </summary>
	internal class Grid3DMobileQuestionContentTemplate : TemplateBase, IHtmlTemplate
	{
		private readonly Grid3DViewModel _question;

		public Grid3DMobileQuestionContentTemplate(Grid3DViewModel question)
		{
			_question = question;
		}

		public string Render()
		{
			return TransformText();
		}

		private string RenderInnerQuestion(QuestionWithAnswersViewModel question)
		{
			// Cases are tried from top to bottom, so a grid that is both slider and dropdown gets
			// the slider template. Only a grid with neither flag reaches the answer-buttons check.
			switch (question)
			{
				case SingleViewModel single:
					return single.AnswerButtons ? new V1.InnerAnswerButtonsSingleQuestionTemplate(single).Render() : new InnerSingleQuestionTemplate(single).Render();
				case MultiViewModel multi:
					return multi.AnswerButtons ? new V1.InnerAnswerButtonsMultiQuestionTemplate(multi).Render() : new V1.InnerMultiQuestionTemplate(multi).Render();
				case OpenTextListViewModel openTextList:
					return new V1.InnerOpenTextListTemplate(openTextList).Render();
				case NumericListViewModel numericList:
					return new V1.InnerNumericListTemplate(numericList).Render();
				case GridRatingViewModel rating:
					return new InnerStarRatingGridQuestionTemplate(rating).Render();
				case GridViewModel grid when grid.Slider:
					return new InnerSliderGridQuestionTemplate(grid).Render();
				case GridViewModel grid when grid.Dropdown:
					return new V1.InnerGridDropdownQuestionTemplate(grid).Render();
				case GridViewModel grid:
					return grid.AnswerButtons ? new V1.InnerAnswerButtonsGridQuestionTemplate(grid).Render() : new V1.InnerGridQuestionTemplate(grid).Render();
				case RankingViewModel ranking when ranking.RankByNumber:
					return new InnerRankByNumberTemplate(ranking).Render();
			}

			// Any other kind, including a ranking not ranked by number, writes nothing for that
			// inner question.
			return string.Empty;
		}

		public override string TransformText()
		{
			Write("\r\n");
			// Each inner question is preceded by a space, a line break and a tab, and followed by
			// a line break; an empty Questions list gives only the leading line break.
			foreach (QuestionWithAnswersViewModel innerQuestion in _question.Questions)
			{
				Write(" \r\n\t");
				Write(ToStringHelper.ToStringWithCulture(RenderInnerQuestion(innerQuestion)));
				Write("\r\n");
			}
			return GenerationEnvironment.ToString();
		}
	}
}
