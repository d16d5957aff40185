using System;

using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class MultiGridQuestionContentTemplate : QuestionContentTemplate<Grid3DViewModel>
	{
		private readonly bool _useAnswerImages;
		private readonly bool _answerButtonsEnabled;

		public MultiGridQuestionContentTemplate(Grid3DViewModel question) : base(question)
		{
			this._useAnswerImages = question.Answers.Any(answer => answer.ImagesSettings != null);
			this._answerButtonsEnabled = question.Questions.FirstOrDefault(innerQuestion => ((MultiViewModel)innerQuestion).AnswerButtons) != null;
		}

		private static string InnerQuestionTextId(QuestionViewModel question) => $"{question.QuestionId}_text";

		private static bool IsSelected(QuestionWithAnswersViewModel question, AnswerViewModel answer) =>
			((MultiViewModel)question).Values.Contains(answer.Code);

		private static string InnerQuestionAnswerId(QuestionViewModel question, AnswerViewModel answer) => $"{question.QuestionId}_{answer.Code}";

		private static string InnerQuestionAnswerOtherId(QuestionViewModel question, AnswerViewModel answer) => $"{question.QuestionId}_{answer.Code}_other";

		private static string AriaLabelByInnerQuestionAndAnswerTextsAttr(QuestionViewModel question, AnswerViewModel answer) =>
			$"aria-label=\"{question.Text.Encode()} {answer.Text.Encode()}\"";

		private static string RenderAnswerImages(QuestionWithAnswersViewModel question, AnswerViewModel answer) =>
			new Bundles.v1.Templates.Common.AnswerImagesTemplate(InnerQuestionAnswerId(question, answer), answer, answer.IsExclusive, IsSelected(question, answer), "0", $"{question.Text} {answer.Text}").Render();

		public override string TransformText()
		{
			Write("\r\n<div class=\"cf-grid-wrapper\">\r\n    <div class=\"cf-grid cf-grid--multi cf-grid-layout ");
			Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid")));
			Write("\" ");
			Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
			Write(">\r\n        ");
			var showLabelsRow = !_useAnswerImages && !_answerButtonsEnabled;
			Write("\r\n        ");
			if (showLabelsRow)
			{
				Write("        <div class=\"cf-grid-answer cf-grid-answer--multi cf-grid-answer--fake-for-panel cf-grid-layout__row ");
				Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-answer")));
				Write("\">\r\n            <div class=\"cf-grid-answer__text cf-grid-layout__row-text\"></div>\r\n            <div class=\"cf-grid-answer__control cf-grid-layout__row-control\">\r\n                <div class=\"cf-grid-answer__labels\">\r\n                    ");
				foreach (var labelAnswer in Question.Answers)
				{
					Write("                    ");
					var ariaHidden = labelAnswer.Other != null ? "false" : "true";
					Write("                    <div class=\"cf-grid-answer__label\" aria-hidden=\"");
					Write(ToStringHelper.ToStringWithCulture(ariaHidden));
					Write("\">\r\n                        ");
					if (labelAnswer.Other != null)
					{
						Write("                        <input class=\"cf-grid-answer__other cf-grid-answer__other--in-label cf-text-box ");
						Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
						Write("\" ");
						Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
						Write(" type=\"text\" id=\"");
						Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(labelAnswer)));
						Write("\" name=\"");
						Write(ToStringHelper.ToStringWithCulture(labelAnswer.Other.FieldName));
						Write("\" value=\"");
						Write(ToStringHelper.ToStringWithCulture(labelAnswer.Other.Value.Encode()));
						Write("\" placeholder=\"");
						Write(ToStringHelper.ToStringWithCulture(labelAnswer.Text.Encode()));
						Write("\" ");
						Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(labelAnswer)));
						Write(" />\r\n                        ");
					}
					else
					{
						Write("                        ");
						Write(ToStringHelper.ToStringWithCulture(labelAnswer.Text));
						Write("\r\n                        ");
					}
					Write("                    </div>\r\n                    ");
				}
				Write("                </div>\r\n            </div>\r\n        </div>\r\n        ");
			}
			Write("    \r\n        ");
			foreach (var innerQuestion in Question.Questions)
			{
				Write(" \r\n        ");
				var rowClass = _answerButtonsEnabled ? "cf-grid-answer--answer-buttons" : "cf-grid-answer--multi";
				Write("\r\n        <div class=\"cf-grid-answer ");
				Write(ToStringHelper.ToStringWithCulture(rowClass));
				Write(" ");
				Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-answer")));
				Write(" cf-grid-layout__row\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(innerQuestion.QuestionId));
				Write("\">\r\n            <div class=\"cf-grid-layout__row-text\">\r\n                <div class=\"cf-grid-answer__text\" id=\"");
				Write(ToStringHelper.ToStringWithCulture(InnerQuestionTextId(innerQuestion)));
				Write("\">");
				Write(ToStringHelper.ToStringWithCulture(innerQuestion.Text));
				Write("</div>\r\n            </div>\r\n            <div class=\"cf-grid-answer__control cf-grid-layout__row-control\">\r\n                <div class=\"cf-grid-answer__scale\" role=\"group\" aria-labelledby=\"");
				Write(ToStringHelper.ToStringWithCulture(InnerQuestionTextId(innerQuestion)));
				Write("\">\r\n                    ");
				foreach (var answer in innerQuestion.Answers)
				{
					Write("                      \r\n                     ");
					if (_answerButtonsEnabled)
					{
						Write("                       <div class=\"cf-grid-answer__scale-button-item\">\r\n                            ");
						var buttonSelectedClass = IsSelected(innerQuestion, answer) ? "cf-answer-button--selected" : "";
						Write("                            ");
						var buttonChecked = IsSelected(innerQuestion, answer) ? "true" : "false";
						Write("                             \r\n                            <div class=\"cf-answer-button ");
						Write(ToStringHelper.ToStringWithCulture(buttonSelectedClass));
						Write(" ");
						Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
						Write("\" id=\"");
						Write(ToStringHelper.ToStringWithCulture(InnerQuestionAnswerId(innerQuestion, answer)));
						Write("\" tabindex=\"0\" role=\"checkbox\" ");
						Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
						Write("  aria-checked=\"");
						Write(ToStringHelper.ToStringWithCulture(buttonChecked));
						Write("\" ");
						Write(ToStringHelper.ToStringWithCulture(AriaLabelByInnerQuestionAndAnswerTextsAttr(innerQuestion, answer)));
						Write(">\r\n                                ");
						if (answer.Other != null)
						{
							Write(" \r\n                                    <input class=\"cf-answer-button__other-input cf-text-box--text-aligned cf-text-box ");
							Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
							Write("\" type=\"text\" ");
							Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
							Write(" id=\"");
							Write(ToStringHelper.ToStringWithCulture(InnerQuestionAnswerOtherId(innerQuestion, answer)));
							Write("\" name=\"");
							Write(ToStringHelper.ToStringWithCulture(answer.Other.FieldName));
							Write("\" value=\"");
							Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
							Write("\" placeholder=\"");
							Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
							Write("\" ");
							Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
							Write("/>\r\n                                ");
						}
						else
						{
							Write("                                    <label class=\"cf-answer-button__text\">");
							Write(ToStringHelper.ToStringWithCulture(answer.Text));
							Write("</label>\r\n                                ");
						}
						Write("                            </div> \r\n                        </div> \r\n                     ");
					}
					else if (answer.ImagesSettings != null)
					{
						Write("                        <div class=\"cf-grid-answer__scale-image-item\">\r\n                            ");
						Write(ToStringHelper.ToStringWithCulture(RenderAnswerImages(innerQuestion, answer)));
						Write("\r\n                        </div>\r\n                     ");
					}
					else
					{
						Write("                        ");
						var selectedClass = IsSelected(innerQuestion, answer) ? "cf-grid-answer__scale-item--selected" : "";
						Write("                        ");
						var exclusiveClass = answer.IsExclusive ? "cf-grid-answer__scale-item--exclusive" : "";
						Write("                        ");
						var itemChecked = IsSelected(innerQuestion, answer) ? "true" : "false";
						Write("\r\n                       <div class=\"cf-grid-answer__scale-item ");
						Write(ToStringHelper.ToStringWithCulture(selectedClass));
						Write(" ");
						Write(ToStringHelper.ToStringWithCulture(exclusiveClass));
						Write(" ");
						Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
						Write("\" id=\"");
						Write(ToStringHelper.ToStringWithCulture(InnerQuestionAnswerId(innerQuestion, answer)));
						Write("\" tabindex=\"0\" role=\"checkbox\" ");
						Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
						Write("  aria-checked=\"");
						Write(ToStringHelper.ToStringWithCulture(itemChecked));
						Write("\" ");
						Write(ToStringHelper.ToStringWithCulture(AriaLabelByInnerQuestionAndAnswerTextsAttr(innerQuestion, answer)));
						Write(">\r\n                            ");
						if (answer.Other != null)
						{
							Write(" \r\n                                <input class=\"cf-grid-answer__other cf-text-box ");
							Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
							Write("\" type=\"text\" ");
							Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
							Write(" id=\"");
							Write(ToStringHelper.ToStringWithCulture(InnerQuestionAnswerOtherId(innerQuestion, answer)));
							Write("\" name=\"");
							Write(ToStringHelper.ToStringWithCulture(answer.Other.FieldName));
							Write("\" value=\"");
							Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
							Write("\" placeholder=\"");
							Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
							Write("\" ");
							Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
							Write("/>\r\n                            ");
						}
						else
						{
							Write("                                <label class=\"cf-grid-answer__scale-item-text\">");
							Write(ToStringHelper.ToStringWithCulture(answer.Text));
							Write("</label>\r\n                            ");
						}
						Write("                        </div>    \r\n                     ");
					}
					Write("                     ");
				}
				Write("                </div>\r\n            </div>\r\n        </div>\r\n    \r\n        ");
			}
			Write("        \r\n    </div>\r\n</div>");
			return GenerationEnvironment.ToString();
		}
	}
}
