using System;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
	using System.Collections.Generic;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class MaxDiffQuestionContentTemplate : QuestionContentTemplate<Grid3DViewModel>
	{
		private string GetQuestionTextId(SingleViewModel innerQuestion) => $"{innerQuestion.QuestionId}_text";
		private string GetAnswerId(SingleViewModel innerQuestion, AnswerViewModel answer) =>
			$"{innerQuestion.QuestionId}_{answer.Code}";

		private bool IsSelected(SingleViewModel innerQuestion, AnswerViewModel answer) =>
			!string.IsNullOrWhiteSpace(innerQuestion.Value) && innerQuestion.Value == answer.Code;

		private string AnswerTextPositionClass(string baseClass) => Question.AnswerTextPosition ==
			AnswerTextPosition.Center
				? $"{baseClass}--center"
				: "";

		public MaxDiffQuestionContentTemplate(Grid3DViewModel question) : base(question)
		{
			QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
		}

		public override string TransformText()
		{
			Write("\r\n<div class=\"cf-max-diff ");
			Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-max-diff")));
			Write("\">\r\n\t<table class=\"cf-table-layout ");
			Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-table-layout")));
			Write("\">\r\n\t\t<thead class=\"cf-table-layout__head\">\r\n\t\t\t<tr class=\"cf-table-layout__row cf-table-layout__row--head cf-max-diff-header ");
			Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-max-diff-header")));
			Write("\">\r\n\t\t\t\t");
			foreach (var headerColumn in Columns)
			{
				Write("\t\t\t\t\t");
				var headerQuestion = headerColumn.Question;
				Write("\t\t\t\t\t");
				if (headerQuestion == null)
				{
					Write("\t\t\t\t\t\t<td class=\"cf-table-layout__cell cf-table-layout__column-head cf-table-layout__cell--empty\"></td>\r\n\t\t\t\t\t");
				}
				else
				{
					Write("\t\t\t\t\t\t<th class=\"cf-table-layout__cell cf-table-layout__column-head cf-max-diff-header__text\" id=\"");
					Write(ToStringHelper.ToStringWithCulture(GetQuestionTextId(headerQuestion)));
					Write("\">");
					Write(ToStringHelper.ToStringWithCulture(headerQuestion.Text));
					Write("</th>\r\n\t\t\t\t\t");
				}
				Write("\t\t\t\t");
			}
			Write("\t\t\t</tr>\r\n\t\t</thead>\r\n\t\t<tbody class=\"cf-table-layout__body\">\r\n\t\t\t");
			foreach (var answer in Question.Answers)
			{
				Write("\t\t\t\t");
				var firstRowClass = ReferenceEquals(answer, Question.Answers.First()) ? "cf-table-layout__row--first" : "";
				Write("\t\t\t\t<tr class=\"cf-table-layout__row ");
				Write(ToStringHelper.ToStringWithCulture(firstRowClass));
				Write(" cf-max-diff-answer ");
				Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-max-diff-answer")));
				Write("\">\r\n\t\t\t\t");
				foreach (var column in Columns)
				{
					Write("\t\t\t\t\t");
					var innerQuestion = column.Question;
					Write("\t\t\t\t\t");
					if (innerQuestion == null)
					{
						Write("\t\t\t\t\t\t<th class=\"cf-table-layout__cell cf-table-layout__row-head cf-max-diff-answer__header ");
						Write(ToStringHelper.ToStringWithCulture(AnswerTextPositionClass("cf-max-diff-answer__header")));
						Write("\">\r\n\t\t\t\t\t\t");
						if (answer.Other != null)
						{
							Write("\t\t\t\t\t\t\t<input id=\"");
							Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
							Write("\" type=\"text\" class=\"cf-max-diff-answer__other-input cf-text-box cf-text-box--text-aligned ");
							Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
							Write("\" value=\"");
							Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
							Write("\" placeholder=\"");
							Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
							Write("\" ");
							Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
							Write(" />\r\n\t\t\t\t\t\t");
						}
						else
						{
							Write("\t\t\t\t\t\t\t<div class=\"cf-max-diff-answer__text\" id=\"");
							Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
							Write("\">");
							Write(ToStringHelper.ToStringWithCulture(answer.Text));
							Write("</div>\r\n\t\t\t\t\t\t");
						}
						Write("\t\t\t\t\t\t</th>\r\n\t\t\t\t\t");
					}
					else
					{
						Write("\t\t\t\t\t\t<td class=\"cf-table-layout__cell cf-max-diff-answer__content\">\r\n\t\t\t\t\t\t\t");
						var selectedClass = IsSelected(innerQuestion, answer) ? "cf-grid-single-answer--selected" : "";
						Write("\t\t\t\t\t\t\t<div class=\"cf-grid-single-answer ");
						Write(ToStringHelper.ToStringWithCulture(innerQuestion.RTL("cf-grid-single-answer")));
						Write(" ");
						Write(ToStringHelper.ToStringWithCulture(selectedClass));
						Write("\" id=\"");
						Write(ToStringHelper.ToStringWithCulture(GetAnswerId(innerQuestion, answer)));
						Write("\"></div>\r\n\t\t\t\t\t\t</td>\r\n\t\t\t\t\t");
					}
					Write("\t\t\t\t");
				}
				Write("\t\t\t</tr>\r\n\t\t\t");
			}
			Write("\t\t</tbody>\r\n\t</table>\r\n</div>");
			return GenerationEnvironment.ToString();
		}

		class Column
		{
			public SingleViewModel Question { get; }

			public Column(SingleViewModel question = null)
			{
				Question = question;
			}
		}

		private IEnumerable<Column> Columns
		{
			get
			{
				var questions = Question.Questions.OfType<SingleViewModel>().Select(x => new Column(x)).ToArray();
				var emptyColumn = new Column();
				switch (Question.AnswerTextPosition)
				{
					case AnswerTextPosition.Left:
						return new[] { emptyColumn, questions[0], questions[1] };
					case AnswerTextPosition.Center:
						return new[] { questions[0], emptyColumn, questions[1] };
					case AnswerTextPosition.Right:
						return new[] { questions[0], questions[1], emptyColumn };
					default:
						throw new NotImplementedException($"Answer text position type {Question.AnswerTextPosition} is not supported.");
				}

			}
		}
	}
}
