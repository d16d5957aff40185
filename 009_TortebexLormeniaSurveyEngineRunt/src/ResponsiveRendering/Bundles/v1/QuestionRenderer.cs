/*
 * Renders one question as a div wrapper whose inner HTML comes from a question layout filled with
 * title, text, instruction, error and input fragments. The constructor takes the view model, the
 * input template and the CSS class from the rendering data. Render then decides whether to fill
 * the layout through GetHtml, adds id and accessibility attributes, and returns the HTML paired
 * with the view model.
 */
using System;
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1
{
	public class QuestionRenderer : IQuestionRenderer
	{
		protected ResponsiveQuestionLayout Layout { get; set; }
		protected string QuestionCssClass { get; set; }
		protected QuestionViewModelBase ViewModel { get; set; }
		protected IHtmlTemplate Template { get; set; }

		public QuestionRenderer(ResponsiveQuestionLayout layout, IRenderingData renderingData)
		{
			Layout = layout;

			ViewModel = renderingData.ViewModel;
			Template = renderingData.Template;
			QuestionCssClass = renderingData.CssClass;
		}

		public RenderedQuestion Render()
		{
			var cssClasses = GetCssClasses();
			// GetHtml runs only when neither the layout nor a custom question disables default
			// rendering. Otherwise the wrapper is empty and the layout placeholders keep whatever
			// they held.
			var questionTemplate = new DivTemplate(
				(!Layout.DisableRendering && (ViewModel.CustomQuestion == null || !ViewModel.CustomQuestion.DisableDefaultRendering))
					? GetHtml()
					: String.Empty, cssClasses);

			questionTemplate.SetAttibute("id", ViewModel.QuestionId);
			//The form role is needed for a Screen Reader software to specify that a new survey page has been loaded.
			questionTemplate.SetAttibute("role", "form");
			if (!string.IsNullOrEmpty(ViewModel.Title))
			{
				// Points at the id that GetHtml gives the title element, QuestionId plus "_title";
				// for QuestionId "q1" that is "q1_title".
				questionTemplate.SetAttibute("aria-labelledby", ViewModel.QuestionId + "_title");
			}

			return new RenderedQuestion
			{
				Html = questionTemplate.Render(),
				Model = ViewModel
			};
		}

		protected string GetHtml()
		{
			Layout.Title.Text = (new QuestionTitleTemplate(ViewModel.QuestionId + "_title", ViewModel.Title, "cf-question__title")).Render();
			Layout.Text.Text = (new DivWithIdTemplate(ViewModel.QuestionId + "_text", ViewModel.Text, "cf-question__text")).Render();
			Layout.Instruction.Text = (new DivWithIdTemplate(ViewModel.QuestionId + "_instruction", ViewModel.Instruction, "cf-question__instruction")).Render();
			Layout.Error.Text = (new ErrorsTemplate(ViewModel.QuestionId, ViewModel.ErrorMessages)).Render();
			Layout.Inputs.Text = Template.Render();

			// The body is read only after all five placeholders are set, so their fragments are in
			// place when it is converted. Layout itself is changed in place.
			return Layout.Body.ToString();
		}

		/// <summary>
		/// Classes are added in a fixed order: the base class, the RTL modifier, the rendering
		/// data's class, then the layout style split on spaces. For example, IsRtl true, class
		/// "cf-single" and style "wide compact" give cf-question, cf-question--rtl, cf-single,
		/// wide, compact.
		/// </summary>
		protected string[] GetCssClasses()
		{
			var cssClasses = new List<string> { "cf-question" };

			if (ViewModel.IsRtl)
			{
				cssClasses.Add("cf-question--rtl");
			}

			if (!String.IsNullOrEmpty(QuestionCssClass))
			{
				cssClasses.Add(QuestionCssClass);
			}

			if (!String.IsNullOrEmpty(Layout.QuestionStyleName))
			{
				cssClasses.AddRange(Layout.QuestionStyleName.Split(' '));
			}

			return cssClasses.ToArray();
		}
	}
}
