namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
	using System.Linq;

	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

	using RTL = Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions;

	/// <summary>
	/// Class to render Horizontal rating scale question content.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	internal class CarouselHorizontalRatingScaleGridQuestionContentTemplate : CarouselGridQuestionContentTemplateBase<GridRatingViewModel>
	{
		private string _backButtonMessage;
		private string _nextButtonMessage;

		public CarouselHorizontalRatingScaleGridQuestionContentTemplate(
			GridRatingViewModel question,
			string backButtonMessage,
			string nextButtonMessage) : base(question)
		{
			_backButtonMessage = backButtonMessage;
			_nextButtonMessage = nextButtonMessage;
		}

		private bool ExcludeNonScored => Question.NonScaleItems.Any();

		private AnswerViewModel Scale(string scaleCode)
		{
			return Question.Scales.Single(x => x.Code == scaleCode);
		}

		private string ScaleText(string scaleCode)
		{
			return Scale(scaleCode).Text;
		}

		private string TabIndex(AnswerViewModel answer, string scaleCode)
		{
			//Need this check to be sure that non-completed questions can be shown by carousel. Only first item has tabIndex = 0.
			var first = Question.Values.ContainsKey(answer.Code) ? IsSelected(answer, scaleCode) : Question.ScaleItems.First() == scaleCode;
			return first ? "0" : "-1";
		}

		private string GetStyleName(string scaleCode)
		{
			return Question.Scales.FirstOrDefault(scale => scale.Code == scaleCode)?.StyleName;
		}

		public override string TransformText()
		{
			Write("\r\n<div class=\"cf-carousel ");
			Write(ToStringHelper.ToStringWithCulture(RTL.RTL(Question, "cf-carousel")));
			Write("\">\r\n    <div class=\"cf-carousel__control\">\r\n        <div class=\"cf-carousel__control-row\">\r\n            ");
			var backButtonClass = IsFirst(_currentAnswerCode) ? "cf-carousel__navigation-button--disabled" : "";
			Write("            ");
			var backButtonTabIndex = IsFirst(_currentAnswerCode) ? "-1" : "0";
			Write("            ");
			var backButtonHidden = IsFirst(_currentAnswerCode) ? "true" : "false";
			Write("            ");
			var nextButtonClass = IsLast(_currentAnswerCode) ? "cf-carousel__navigation-button--disabled" : "";
			Write("            ");
			var nextButtonTabIndex = IsLast(_currentAnswerCode) ? "-1" : "0";
			Write("            ");
			var nextButtonHidden = IsLast(_currentAnswerCode) ? "true" : "false";
			Write("\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-button--back ");
			Write(ToStringHelper.ToStringWithCulture(backButtonClass));
			Write("\" role=\"button\" aria-label=\"");
			Write(ToStringHelper.ToStringWithCulture(_backButtonMessage));
			Write("\" tabindex=\"");
			Write(ToStringHelper.ToStringWithCulture(backButtonTabIndex));
			Write("\" aria-hidden=\"");
			Write(ToStringHelper.ToStringWithCulture(backButtonHidden));
			Write("\"></div>\r\n            <div class=\"cf-carousel__text-list\">\r\n            ");
			foreach (var answer in Question.Answers)
			{
				Write("            ");
				var textHidden = IsCurrent(answer.Code) ? "false" : "true";
				Write("            ");
				var textClass = IsCurrent(answer.Code) ? "cf-carousel__text--current" : "";
				Write("                <div class=\"cf-carousel__text ");
				Write(ToStringHelper.ToStringWithCulture(textClass));
				Write("\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(CarouselTextItemId(answer)));
				Write("\" aria-hidden=\"");
				Write(ToStringHelper.ToStringWithCulture(textHidden));
				Write("\">\r\n                ");
				if (answer.Other == null)
				{
					Write("                    <span id=\"");
					Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
					Write("\">");
					Write(ToStringHelper.ToStringWithCulture(answer.Text));
					Write("</span>\r\n                ");
				}
				else
				{
					Write("                    <input type=\"text\" class=\"cf-text-box cf-carousel__text-other ");
					Write(ToStringHelper.ToStringWithCulture(RTL.RTL(Question, "cf-text-box")));
					Write("\" id=\"");
					Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
					Write("\" value=\"");
					Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
					Write("\" placeholder=\"");
					Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
					Write("\" ");
					Write(ToStringHelper.ToStringWithCulture(RTL.ReadOnly(Question)));
					Write(" ");
					Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
					Write(" />\r\n                ");
				}
				Write(" \r\n                </div>\r\n            ");
			}
			Write("            </div>\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-button--next ");
			Write(ToStringHelper.ToStringWithCulture(nextButtonClass));
			Write("\" role=\"button\" aria-label=\"");
			Write(ToStringHelper.ToStringWithCulture(_nextButtonMessage));
			Write("\" tabindex=\"");
			Write(ToStringHelper.ToStringWithCulture(nextButtonTabIndex));
			Write("\" aria-hidden=\"");
			Write(ToStringHelper.ToStringWithCulture(nextButtonHidden));
			Write("\"></div>\r\n        </div>\r\n        <div class=\"cf-carousel__paging\" role=\"navigation\">\r\n        ");
			foreach (var answer in Question.Answers)
			{
				Write("            ");
				var currentClass = IsCurrent(answer.Code) ? "cf-carousel__paging-item--current" : "";
				Write("            ");
				var completeClass = IsComplete(answer.Code) ? "cf-carousel__paging-item--complete" : "";
				Write("            ");
				var pressed = IsCurrent(answer.Code) ? "true" : "false";
				Write("            <div class=\"cf-carousel__paging-item ");
				Write(ToStringHelper.ToStringWithCulture(completeClass));
				Write(" ");
				Write(ToStringHelper.ToStringWithCulture(currentClass));
				Write("\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(CarouselPagingItemId(answer)));
				Write("\" role=\"button\" aria-label=\"");
				Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
				Write("\" aria-pressed=\"");
				Write(ToStringHelper.ToStringWithCulture(pressed));
				Write("\" tabindex=\"0\"></div>\r\n        ");
			}
			Write("        </div>\r\n    </div>\r\n    <div class=\"cf-carousel__content\" aria-live=\"polite\">\r\n    ");
			foreach (var answer in Question.Answers)
			{
				Write("    ");
				var contentClass = IsCurrent(answer.Code) ? "cf-carousel__content-item--current" : "";
				Write("        <div class=\"cf-carousel__content-item ");
				Write(ToStringHelper.ToStringWithCulture(contentClass));
				Write("\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(CarouselContentItemId(answer)));
				Write("\">\r\n            <div class=\"cf-carousel-rating-grid-answer\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
				Write("\">\r\n                <div class=\"cf-hrs-single ");
				Write(ToStringHelper.ToStringWithCulture(RTL.RTL(Question, "cf-hrs-single")));
				Write("\" role=\"radiogroup\" ");
				Write(ToStringHelper.ToStringWithCulture(RTL.AriaReadOnly(Question)));
				Write(" ");
				Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
				Write(" ");
				Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionTextAndInstructionAttr()));
				Write(">\r\n                    <div class=\"cf-hrs-single__scale-container\">\r\n                        ");
				if (Question.HasLabelPanel)
				{
					Write("                        <div class=\"cf-hrs-single__scale-label-panel cf-label-panel ");
					Write(ToStringHelper.ToStringWithCulture(RTL.RTL(Question, "cf-label-panel")));
					Write("\" aria-hidden=\"true\">\r\n                            <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
					Write(ToStringHelper.ToStringWithCulture(Question.MinLabel));
					Write("</span>\r\n                            <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
					Write(ToStringHelper.ToStringWithCulture(Question.MaxLabel));
					Write("</span>\r\n                        </div>\r\n                        ");
				}
				Write("\r\n                        <div class=\"cf-hrs-single__scale\">\r\n                            ");
				foreach (var scaleCode in Question.ScaleItems)
				{
					Write(" \r\n                            ");
					var selectedClass = IsSelected(answer, scaleCode) ? "cf-hrs-single__scale-item--selected" : "";
					Write("                            ");
					var isChecked = IsSelected(answer, scaleCode) ? "true" : "false";
					Write("                            ");
					var scaleText = ScaleText(scaleCode);
					Write("                            <span class=\"cf-hrs-single__scale-item ");
					Write(ToStringHelper.ToStringWithCulture(selectedClass));
					Write(" ");
					Write(ToStringHelper.ToStringWithCulture(GetStyleName(scaleCode)));
					Write("\" id=\"");
					Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, scaleCode)));
					Write("\" tabindex=\"");
					Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, scaleCode)));
					Write("\" role=\"radio\" aria-checked=\"");
					Write(ToStringHelper.ToStringWithCulture(isChecked));
					Write("\" aria-label=\"");
					Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode() + " " + scaleText.Encode()));
					Write("\">");
					Write(ToStringHelper.ToStringWithCulture(scaleText));
					Write("</span>\r\n                            ");
				}
				Write("                        </div>\t\r\n                    </div>\t\r\n\r\n                    ");
				if (ExcludeNonScored)
				{
					Write("                        <div class=\"cf-hrs-single__na\">\r\n                            ");
					foreach (var nonScaleCode in Question.NonScaleItems)
					{
						Write(" \r\n                            ");
						var selectedClass = IsSelected(answer, nonScaleCode) ? "cf-hrs-single__na-item--selected" : "";
						Write("                            ");
						var isChecked = IsSelected(answer, nonScaleCode) ? "true" : "false";
						Write("                            ");
						var nonScaleText = ScaleText(nonScaleCode);
						Write("                            <div class=\"cf-hrs-single__na-item ");
						Write(ToStringHelper.ToStringWithCulture(selectedClass));
						Write(" ");
						Write(ToStringHelper.ToStringWithCulture(GetStyleName(nonScaleCode)));
						Write("\" id=\"");
						Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, nonScaleCode)));
						Write("\" tabindex=\"");
						Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, nonScaleCode)));
						Write("\" role=\"radio\" aria-checked=\"");
						Write(ToStringHelper.ToStringWithCulture(isChecked));
						Write("\" aria-label=\"");
						Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode() + " " + nonScaleText.Encode()));
						Write("\">");
						Write(ToStringHelper.ToStringWithCulture(nonScaleText));
						Write("</div>\r\n                            ");
					}
					Write("                        </div>\r\n                    ");
				}
				Write("                </div>\r\n            </div>\r\n        </div>\r\n    ");
			}
			Write("    </div>\r\n</div>");
			return GenerationEnvironment.ToString();
		}
	}
}
