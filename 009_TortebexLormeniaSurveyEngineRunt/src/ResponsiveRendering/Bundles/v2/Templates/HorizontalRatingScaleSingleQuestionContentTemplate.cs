using System.CodeDom.Compiler;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	class HorizontalRatingScaleSingleQuestionContentTemplate : QuestionContentTemplate<SingleRatingViewModel>
	{
		public HorizontalRatingScaleSingleQuestionContentTemplate(SingleRatingViewModel question) : base(question)
		{
		}

		private bool ExcludeNonScored => Question.NonScaleItems.Any();

		private bool IsSelected(string answerCode)
		{
			return Question.Value == answerCode;
		}

		private string TabIndex(string answerCode)
		{
			var canReceiveFocus = false;

			if (string.IsNullOrWhiteSpace(Question.Value))
			{
				canReceiveFocus = Question.ScaleItems.First() == answerCode;
			}
			else
			{
				canReceiveFocus = IsSelected(answerCode);
			}

			return canReceiveFocus ? "0" : "-1";
		}

		private AnswerViewModel GetAnswerByCode(string answerCode)
		{
			return Question.Answers.FirstOrDefault(answer => answer.Code == answerCode);
		}

		private string GetStyleName(string answerCode)
		{
			var answer = Question.Answers.FirstOrDefault(answer => answer.Code == answerCode);
			return answer?.StyleName;
		}

		protected string GetAnswerStyleAttr(AnswerViewModel answer)
		{
			if(IsSelected(answer.Code) && !string.IsNullOrEmpty(answer.BackgroundColor))
			{
				return "style=\"background-color:" + answer.BackgroundColor + "; border-color:" + answer.BackgroundColor + "\"";
			}

			return "";
		}

		public override string TransformText()
		{
			Write("\r\n<div class=\"cf-hrs-single ");
			Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-hrs-single")));
			Write("\" role=\"radiogroup\" ");
			Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.AriaReadOnly(Question)));
			Write(" ");
			Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
			Write(" ");
			Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
			Write(" ");
			Write(ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
			Write(" ");
			Write(ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
			Write(">\r\n    <div class=\"cf-hrs-single__scale-container\">\t\r\n        ");

			if (Question.HasLabelPanel)
			{
				Write("        <div class=\"cf-hrs-single__scale-label-panel cf-label-panel ");
				Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-label-panel")));
				Write("\" aria-hidden=\"true\">\r\n            <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
				Write(ToStringHelper.ToStringWithCulture(Question.MinLabel));
				Write("</span>\r\n            <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
				Write(ToStringHelper.ToStringWithCulture(Question.MaxLabel));
				Write("</span>\r\n        </div>\r\n        ");
			}

			Write("\r\n        <div class=\"cf-hrs-single__scale cf-horizontal-rating-scale ");
			Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-horizontal-rating-scale")));
			Write("\">\r\n            ");
			foreach (var code in Question.ScaleItems)
			{
				Write("            ");
				var itemSelectedClass = IsSelected(code) ? "cf-horizontal-rating-item--selected" : "";
				Write("            ");
				var ariaChecked = IsSelected(code) ? "true" : "false";
				Write("            ");
				var answer = GetAnswerByCode(code);
				Write("            <div class=\"cf-horizontal-rating-scale__item\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
				Write("\">\r\n                <div class=\"cf-horizontal-rating-item ");
				Write(ToStringHelper.ToStringWithCulture(itemSelectedClass));
				Write(" ");
				Write(ToStringHelper.ToStringWithCulture(GetStyleName(code)));
				Write("\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(AnswerControlId(answer)));
				Write("\" ");
				Write(ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(answer)));
				Write(" tabindex=\"");
				Write(ToStringHelper.ToStringWithCulture(TabIndex(code)));
				Write("\" role=\"radio\" aria-checked=\"");
				Write(ToStringHelper.ToStringWithCulture(ariaChecked));
				Write("\" aria-label=\"");
				Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
				Write("\">");
				Write(ToStringHelper.ToStringWithCulture(answer.Text));
				Write("</div>\r\n            </div>\r\n            ");
			}

			Write("        </div>\r\n    </div>\r\n\r\n    ");

			if (ExcludeNonScored)
			{
				Write("    <div class=\"cf-hrs-single__non-scored-list\">\r\n        <div class=\"cf-list cf-list--compact\">\r\n            ");
				foreach (var code in Question.NonScaleItems)
				{
					Write(" \r\n            ");
					Write("            ");
					var answer = GetAnswerByCode(code);
					Write("            <div class=\"cf-list__item\">\r\n                <div class=\"cf-radio-answer cf-radio-answer--small ");
					Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-radio-answer")));
					Write(" ");
					Write(ToStringHelper.ToStringWithCulture(GetStyleName(code)));
					Write("\" id=\"");
					Write(ToStringHelper.ToStringWithCulture(AnswerId(code)));
					Write("\">\r\n                    <div class=\"cf-radio-answer__control\">\r\n                        ");
					var radioSelectedClass = IsSelected(code) ? "cf-radio--selected" : "";
					Write("                        ");
					var ariaChecked = IsSelected(code) ? "true" : "false";
					Write("                        <div class=\"cf-radio cf-radio--small ");
					Write(ToStringHelper.ToStringWithCulture(radioSelectedClass));
					Write("\" id=\"");
					Write(ToStringHelper.ToStringWithCulture(AnswerControlId(answer)));
					Write("\" ");
					Write(ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(answer)));
					Write(" role=\"radio\" aria-checked=\"");
					Write(ToStringHelper.ToStringWithCulture(ariaChecked));
					Write("\" tabindex=\"");
					Write(ToStringHelper.ToStringWithCulture(TabIndex(code)));
					Write("\" ");
					Write(ToStringHelper.ToStringWithCulture(AriaLabelledByAnswerTextAttr(answer)));
					Write("></div>\r\n                    </div>\r\n                    <div class=\"cf-radio-answer__content\">\r\n                        <div class=\"cf-radio-answer__text\" id=\"");
					Write(ToStringHelper.ToStringWithCulture(AnswerTextId(code)));
					Write("\">");
					Write(ToStringHelper.ToStringWithCulture(answer.Text));
					Write("</div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            ");
				}
				Write("        </div>\r\n    </div>\r\n    ");
			}

			Write("</div>");
			return GenerationEnvironment.ToString();
		}
	}
}
