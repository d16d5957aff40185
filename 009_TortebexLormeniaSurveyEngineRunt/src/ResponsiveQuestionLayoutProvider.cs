/*
 * Resolves which responsive layout renders a question or an info element. A non-empty override
 * name wins over everything. Otherwise the element's own layout name is used if the survey layout
 * contains it, then the page master's layout for the element's type, then an empty name. If the
 * chosen name yields nothing, the lookup falls back to the survey's default layout and finally to
 * the first layout.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	public class ResponsiveQuestionLayoutProvider : IResponsiveQuestionLayoutProvider
	{
		private readonly SurveyLayout _surveyLayout;
		private readonly PageMaster _pageMaster;
		private readonly string _overrideQuestionLayoutName;

		public ResponsiveQuestionLayoutProvider(SurveyLayout surveyLayout, PageMaster pageMaster, string overrideQuestionLayoutName)
		{
			_surveyLayout = surveyLayout;
			_pageMaster = pageMaster;
			_overrideQuestionLayoutName = overrideQuestionLayoutName;
		}

		public ResponsiveQuestionLayout GetQuestionLayout(Question question)
		{
			// A question whose visual statement is not a QuestionStmt is treated as type DontKnow.
			var questionType = ((question.VisualStmt as QuestionStmt)?.QuestionType) ?? QuestionType.DontKnow;
			var actualQuestionLayoutName = GetQuestionLayoutName(question.QuestionLayoutName, true, questionType);
			return GetQuestionLayout(actualQuestionLayoutName);
		}

		public ResponsiveQuestionLayout GetInfoLayout(Info info)
		{
			// Info elements pass their IsChart flag as the isQuestion argument, with type Info.
			var actualQuestionLayoutName = GetQuestionLayoutName(info.QuestionLayoutName, info.IsChart, QuestionType.Info);
			return GetQuestionLayout(actualQuestionLayoutName);
		}

		private string GetQuestionLayoutName(XlatStr questionLayoutName, bool isQuestion, QuestionType questionType)
		{
			if (!string.IsNullOrEmpty(_overrideQuestionLayoutName))
			{
				return _overrideQuestionLayoutName;
			}
			return FindBestQuestionLayoutName(questionLayoutName?.ToString(), isQuestion, questionType);
		}

		private string FindBestQuestionLayoutName(string originalName, bool isQuestion, QuestionType type)
		{
			// A null name skips the direct lookup and goes straight to the type-based name.
			if (originalName != null && _surveyLayout.QuestionLayouts.ContainsKey(originalName))
			{
				return originalName;
			}
			var byTypeName = _pageMaster.FindQuestionLayoutNameByType(isQuestion, type);
			if (!string.IsNullOrEmpty(byTypeName))
			{
				return byTypeName;
			}
			return string.Empty;
		}

		private ResponsiveQuestionLayout GetQuestionLayout(string questionLayoutName)
		{
			var layout = _surveyLayout.QuestionLayouts[questionLayoutName];

			if (layout == null)
			{
				layout = _surveyLayout.QuestionLayouts[_surveyLayout.DefaultQuestionLayoutName];
			}

			if (layout == null && _surveyLayout.QuestionLayouts.Count > 0)
			{
				layout = _surveyLayout.QuestionLayouts.First;
			}

			// The cast throws if the found layout is not a ResponsiveQuestionLayout; a null layout
			// is returned as null.
			return (ResponsiveQuestionLayout)layout;
		}
	}
}
