namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
	using System.Linq;

	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

	using RTL = Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class CarouselMultiGridQuestionContentTemplate : QuestionContentTemplate<Grid3DViewModel>
	{
		private readonly string _currentQuestionId;
		private string _backButtonMessage;
		private string _nextButtonMessage;

		public CarouselMultiGridQuestionContentTemplate(Grid3DViewModel question, string backButtonMessage, string nextButtonMessage)
			: base(question)
		{
			_currentQuestionId = FindCurrentQuestionId();
			_backButtonMessage = backButtonMessage;
			_nextButtonMessage = nextButtonMessage;
		}

		private string FindCurrentQuestionId()
		{
			var currentQuestion =
				Question
				.Questions
				.Cast<MultiViewModel>()
				.FirstOrDefault(innerQuestion => innerQuestion.Values.Count == 0);
			return currentQuestion == null ? Question.Questions.LastOrDefault()?.QuestionId : currentQuestion.QuestionId;
		}

		private string CarouselTextItemId(QuestionWithAnswersViewModel innerQuestion) => innerQuestion.QuestionId + "_carousel_text";

		// Used as the id in dot in paging as innerQuestion id
		private string CarouselPagingItemId(QuestionWithAnswersViewModel innerQuestion) => innerQuestion.QuestionId + "_carousel_paging";

		private string CarouselContentItemId(QuestionWithAnswersViewModel innerQuestion) => innerQuestion.QuestionId + "_carousel_content";

		private string InnerQuestionAnswerId(QuestionViewModel question, AnswerViewModel answer) => question.QuestionId + "_" + answer.Code;

		private string InnerQuestionTextId(QuestionViewModel question) => question.QuestionId + "_text";

		private string InnerQuestionAnswerOtherId(QuestionViewModel question, AnswerViewModel answer) => question.QuestionId + "_" + answer.Code + "_other";

		private string AriaLabelByInnerQuestionAndAnswerTextsAttr(QuestionViewModel question, AnswerViewModel answer)
		{
			return $"aria-label=\"{question.Text.Encode()} {answer.Text.Encode()}\"";
		}

		private bool IsCurrent(string questionId) => questionId == _currentQuestionId;

		private bool IsComplete(string questionId) =>
			Question
			.Questions
			.Cast<MultiViewModel>()
			.FirstOrDefault(innerQuestion => innerQuestion.QuestionId == questionId && innerQuestion.Values.Count != 0) != null;

		private bool IsFirst(string questionId) => questionId == Question.Questions.FirstOrDefault()?.QuestionId;

		private bool IsLast(string questionId) => questionId == Question.Questions.LastOrDefault()?.QuestionId;

		private bool IsSelected(QuestionWithAnswersViewModel question, AnswerViewModel answer) => (question as MultiViewModel).Values.Contains(answer.Code);

		private string OtherTabIndex(QuestionWithAnswersViewModel question, AnswerViewModel answer) => IsSelected(question, answer) ? "0" : "-1";

		private string OtherHidden(QuestionWithAnswersViewModel question, AnswerViewModel answer) => IsSelected(question, answer) ? "false" : "true";

		public override string TransformText()
		{
			Write("\r\n<div class=\"cf-carousel ");
			Write(ToStringHelper.ToStringWithCulture(RTL.RTL(Question, "cf-carousel")));
			Write("\">\r\n    <div class=\"cf-carousel__control\">\r\n        <div class=\"cf-carousel__control-row\">\r\n            ");
			var backButtonClass = IsFirst(_currentQuestionId) ? "cf-carousel__navigation-button--disabled" : "";
			Write("            ");
			var backButtonTabIndex = IsFirst(_currentQuestionId) ? "-1" : "0";
			Write("            ");
			var backButtonHidden = IsFirst(_currentQuestionId) ? "true" : "false";
			Write("            ");
			var nextButtonClass = IsLast(_currentQuestionId) ? "cf-carousel__navigation-button--disabled" : "";
			Write("            ");
			var nextButtonTabIndex = IsLast(_currentQuestionId) ? "-1" : "0";
			Write("            ");
			var nextButtonHidden = IsLast(_currentQuestionId) ? "true" : "false";
			Write("\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-button--back ");
			Write(ToStringHelper.ToStringWithCulture(backButtonClass));
			Write("\" role=\"button\" aria-label=\"");
			Write(ToStringHelper.ToStringWithCulture(_backButtonMessage));
			Write("\" tabindex=\"");
			Write(ToStringHelper.ToStringWithCulture(backButtonTabIndex));
			Write("\" aria-hidden=\"");
			Write(ToStringHelper.ToStringWithCulture(backButtonHidden));
			Write("\"></div>\r\n            <div class=\"cf-carousel__text-list\">\r\n            ");
			foreach (var innerQuestion in Question.Questions)
			{
				Write("            ");
				var textHidden = IsCurrent(innerQuestion.QuestionId) ? "false" : "true";
				Write("            ");
				var textClass = IsCurrent(innerQuestion.QuestionId) ? "cf-carousel__text--current" : "";
				Write("                <div class=\"cf-carousel__text ");
				Write(ToStringHelper.ToStringWithCulture(textClass));
				Write("\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(CarouselTextItemId(innerQuestion)));
				Write("\" aria-hidden=\"");
				Write(ToStringHelper.ToStringWithCulture(textHidden));
				Write("\">\r\n                <span id=\"");
				Write(ToStringHelper.ToStringWithCulture(InnerQuestionTextId(innerQuestion)));
				Write("\">");
				Write(ToStringHelper.ToStringWithCulture(innerQuestion.Text));
				Write("</span>\r\n                </div>\r\n            ");
			}
			Write("            </div>\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-button--next ");
			Write(ToStringHelper.ToStringWithCulture(nextButtonClass));
			Write("\" role=\"button\" aria-label=\"");
			Write(ToStringHelper.ToStringWithCulture(_nextButtonMessage));
			Write("\" tabindex=\"");
			Write(ToStringHelper.ToStringWithCulture(nextButtonTabIndex));
			Write("\" aria-hidden=\"");
			Write(ToStringHelper.ToStringWithCulture(nextButtonHidden));
			Write("\"></div>\r\n        </div>\r\n        <div class=\"cf-carousel__paging\">\r\n        ");
			foreach (var innerQuestion in Question.Questions)
			{
				Write("            ");
				var currentClass = IsCurrent(innerQuestion.QuestionId) ? "cf-carousel__paging-item--current" : "";
				Write("            ");
				var completeClass = IsComplete(innerQuestion.QuestionId) ? "cf-carousel__paging-item--complete" : "";
				Write("            ");
				var pressed = IsCurrent(innerQuestion.QuestionId) ? "true" : "false";
				Write("            <div class=\"cf-carousel__paging-item ");
				Write(ToStringHelper.ToStringWithCulture(completeClass));
				Write(" ");
				Write(ToStringHelper.ToStringWithCulture(currentClass));
				Write("\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(CarouselPagingItemId(innerQuestion)));
				Write("\" role=\"button\" aria-label=\"");
				Write(ToStringHelper.ToStringWithCulture(innerQuestion.Text.Encode()));
				Write("\" aria-pressed=\"");
				Write(ToStringHelper.ToStringWithCulture(pressed));
				Write("\" tabindex=\"0\"></div>\r\n        ");
			}
			Write("        </div>\r\n    </div>\r\n    <div class=\"cf-carousel__content\" aria-live=\"polite\">\r\n    ");
			foreach (var innerQuestion in Question.Questions)
			{
				Write("    ");
				var contentClass = IsCurrent(innerQuestion.QuestionId) ? "cf-carousel__content-item--current" : "";
				Write("        <div class=\"cf-carousel__content-item ");
				Write(ToStringHelper.ToStringWithCulture(contentClass));
				Write("\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(CarouselContentItemId(innerQuestion)));
				Write("\">\r\n            <div class=\"cf-carousel-grid-answer\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(innerQuestion.QuestionId));
				Write("\" >\r\n                <div class=\"cf-list cf-list--inline-two-columns  ");
				Write(ToStringHelper.ToStringWithCulture(RTL.RTL(Question, "cf-list")));
				Write("\" role=\"group\" ");
				Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
				Write(">\r\n                ");
				foreach (var answer in innerQuestion.Answers)
				{
					Write("                    ");
					var selectedClass = IsSelected(innerQuestion, answer) ? "cf-answer-button--selected" : "";
					Write("                    ");
					var isChecked = IsSelected(innerQuestion, answer) ? "true" : "false";
					Write("                    <div class=\"cf-list__item cf-answer-button ");
					Write(ToStringHelper.ToStringWithCulture(selectedClass));
					Write(" ");
					Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
					Write("\" id=\"");
					Write(ToStringHelper.ToStringWithCulture(InnerQuestionAnswerId(innerQuestion, answer)));
					Write("\" tabindex=\"0\" role=\"checkbox\" ");
					Write(ToStringHelper.ToStringWithCulture(RTL.AriaReadOnly(Question)));
					Write(" aria-checked=\"");
					Write(ToStringHelper.ToStringWithCulture(isChecked));
					Write("\" ");
					Write(ToStringHelper.ToStringWithCulture(AriaLabelByInnerQuestionAndAnswerTextsAttr(innerQuestion, answer)));
					Write(">\r\n                        ");
					if (answer.Other != null)
					{
						Write("                            <input class=\"cf-text-box cf-text-box--text-aligned cf-answer-button__other-input  ");
						Write(ToStringHelper.ToStringWithCulture(RTL.RTL(Question, "cf-text-box")));
						Write("\" type=\"text\" id=\"");
						Write(ToStringHelper.ToStringWithCulture(InnerQuestionAnswerOtherId(innerQuestion, answer)));
						Write("\" name=\"");
						Write(ToStringHelper.ToStringWithCulture(answer.Other.FieldName));
						Write("\" value=\"");
						Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
						Write("\" placeholder=\"");
						Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
						Write("\" autocomplete=\"off\" ");
						Write(ToStringHelper.ToStringWithCulture(RTL.ReadOnly(Question)));
						Write(" tabindex=\"");
						Write(ToStringHelper.ToStringWithCulture(OtherTabIndex(innerQuestion, answer)));
						Write("\" ");
						Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
						Write(" aria-hidden=\"");
						Write(ToStringHelper.ToStringWithCulture(OtherHidden(innerQuestion, answer)));
						Write("\" />\r\n                        ");
					}
					else
					{
						Write("                            <div class=\"cf-answer-button__text\">");
						Write(ToStringHelper.ToStringWithCulture(answer.Text));
						Write("</div>\r\n                        ");
					}
					Write("                    </div>\r\n                ");
				}
				Write("                </div>\r\n            </div>\r\n        </div>\r\n    ");
			}
			Write("    </div>\r\n</div>");
			return GenerationEnvironment.ToString();
		}
	}
}
