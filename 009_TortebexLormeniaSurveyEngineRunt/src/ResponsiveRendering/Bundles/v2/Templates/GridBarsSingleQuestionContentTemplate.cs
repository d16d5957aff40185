using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	class GridBarsSingleQuestionContentTemplate : QuestionContentTemplate<SingleRatingViewModel>
	{
		public GridBarsSingleQuestionContentTemplate(SingleRatingViewModel question) : base(question)
		{
		}

		private bool ExcludeNonScored => Question.NonScaleItems.Any();

		private bool IsSelected(string answerCode)
		{
			if (Question.ScaleItems.Contains(answerCode))
			{
				return Question.ScaleItems.IndexOf(answerCode) <= Question.ScaleItems.IndexOf(Question.Value);
			}
			return Question.Value == answerCode;
		}

		private bool IsChecked(string answerCode)
		{
			return Question.Value == answerCode;
		}

		private string TabIndex(string answerCode)
		{
			var canReceiveFocus = string.IsNullOrWhiteSpace(Question.Value)
				? Question.ScaleItems.First() == answerCode
				: IsChecked(answerCode);

			return canReceiveFocus ? "0" : "-1";
		}

		private string AnswerText(string answerCode)
		{
			return Question.Answers.Single(x => x.Code == answerCode).Text;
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

		protected string GetAnswerStyleAttr(AnswerViewModel answer, bool inScale)
		{
			var styles = new Dictionary<string, string>();

			if (IsSelected(answer.Code))
			{
				if (!string.IsNullOrEmpty(answer.BackgroundColor))
				{
					styles.Add("background-color", answer.BackgroundColor);
					styles.Add("border-color", answer.BackgroundColor);
				}
				else if (inScale)
				{
					double opacity = ((double)Question.ScaleItems.FindIndex(answerCode => answerCode == answer.Code) + 2) / (Question.ScaleItems.Count + 1);
					styles.Add("opacity", opacity.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
				}
			}

			return "style=\"" + string.Join(";", styles.Select(x => x.Key + ": " + x.Value).ToArray()) + "\"";
		}

		public override string TransformText()
		{
			Write("\r\n<div class=\"cf-gb-single ");
			Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-gb-single")));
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
			Write(">\r\n    <div class=\"cf-gb-single__scale-container\">\t\r\n        ");

			if (Question.HasLabelPanel)
			{
				Write("        <div class=\"cf-gb-single__scale-label-panel cf-label-panel ");
				Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-label-panel")));
				Write("\" aria-hidden=\"true\">\r\n            <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
				Write(ToStringHelper.ToStringWithCulture(Question.MinLabel));
				Write("</span>\r\n            <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
				Write(ToStringHelper.ToStringWithCulture(Question.MaxLabel));
				Write("</span>\r\n        </div>\r\n        ");
			}

			Write("\r\n        <div class=\"cf-gb-single__scale-texts-panel cf-grid-bars-scale-texts-panel\" aria-hidden=\"true\">\r\n            ");
			foreach (var code in Question.ScaleItems)
			{
				Write(" \r\n                ");
				var textSelectedClass = IsSelected(code) ? "cf-grid-bars-scale-texts-panel__item--selected" : "";
				Write("                <div class=\"cf-grid-bars-scale-texts-panel__item ");
				Write(ToStringHelper.ToStringWithCulture(textSelectedClass));
				Write("\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(AnswerTextId(code)));
				Write("\">");
				Write(ToStringHelper.ToStringWithCulture(AnswerText(code)));
				Write("</div>\r\n            ");
			}

			Write("        </div>\r\n\r\n        <div class=\"cf-gb-single__scale cf-grid-bars-scale ");
			Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-grid-bars-scale")));
			Write("\">\r\n            ");
			foreach (var code in Question.ScaleItems)
			{
				Write(" \r\n                ");
				var itemSelectedClass = IsSelected(code) ? "cf-grid-bars-item--selected" : "";
				Write("                ");
				var ariaChecked = IsChecked(code) ? "true" : "false";
				Write("                ");
				var answer = GetAnswerByCode(code);
				Write("                <div class=\"cf-grid-bars-scale__item\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
				Write("\">\r\n                    <div class=\"cf-grid-bars-item ");
				Write(ToStringHelper.ToStringWithCulture(itemSelectedClass));
				Write(" ");
				Write(ToStringHelper.ToStringWithCulture(GetStyleName(code)));
				Write("\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(AnswerControlId(answer)));
				Write("\" ");
				Write(ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(answer, true)));
				Write(" tabindex=\"");
				Write(ToStringHelper.ToStringWithCulture(TabIndex(code)));
				Write("\" role=\"radio\" aria-checked=\"");
				Write(ToStringHelper.ToStringWithCulture(ariaChecked));
				Write("\" aria-label=\"");
				Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
				Write("\"></div>\r\n                </div>\r\n            ");
			}

			Write("        </div>\r\n    </div>\r\n\r\n    ");

			if (ExcludeNonScored)
			{
				Write("        <div class=\"cf-gb-single__non-scored-list\">\r\n            <div class=\"cf-list cf-list--compact\">\r\n            ");
				foreach (var code in Question.NonScaleItems)
				{
					Write(" \r\n            ");
					var answerSelectedClass = IsSelected(code) ? "cf-radio-answer--selected" : "";
					Write("            ");
					var answer = GetAnswerByCode(code);
					Write("\r\n            <div class=\"cf-list__item\">\r\n                <div class=\"cf-radio-answer cf-radio-answer--small ");
					Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-radio-answer")));
					Write(" ");
					Write(ToStringHelper.ToStringWithCulture(answerSelectedClass));
					Write(" ");
					Write(ToStringHelper.ToStringWithCulture(GetStyleName(code)));
					Write("\" id=\"");
					Write(ToStringHelper.ToStringWithCulture(AnswerId(code)));
					Write("\">\r\n                    <div class=\"cf-radio-answer__control\">\r\n                        ");
					var radioSelectedClass = IsSelected(code) ? "cf-radio--selected" : "";
					Write("                        ");
					var ariaChecked = IsSelected(code) ? "true" : "false";
					Write("                        <div id=\"");
					Write(ToStringHelper.ToStringWithCulture(AnswerControlId(answer)));
					Write("\" class=\"cf-radio cf-radio--small ");
					Write(ToStringHelper.ToStringWithCulture(radioSelectedClass));
					Write("\" ");
					Write(ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(answer, false)));
					Write(" role=\"radio\" aria-checked=\"");
					Write(ToStringHelper.ToStringWithCulture(ariaChecked));
					Write("\" tabindex=\"");
					Write(ToStringHelper.ToStringWithCulture(TabIndex(code)));
					Write("\" ");
					Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.AriaReadOnly(Question)));
					Write(" ");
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
