/*
 * Holds page-level settings for responsive rendering: language, validation and upload settings,
 * text direction, accessibility, dynamic-question triggers and answer-code display.
 */
using System.Collections.Generic;
using Tortebex.Framework.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
	public class PageContext
	{
		public int LanguageId { get; set; }
		public ValidationSettings ValidationSettings { get; set; }
		public ImageUploadSettings ImageUploadSettings { get; set; }
		public bool IsRtl { get; set; }
		public bool IsAccessible { get; set; }
		public Dictionary<string, Set<string>> DynamicQuestionTriggers { get; set; }
		public bool DisplayAnswerCodes { get; set; }
	}
}
