/*
 * Skip statement that names the target page in SkipPageName. Traverse is inherited, so converters
 * receive it through SkipAction.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	[Serializable]
	public class SkipToPageStatement: SkipStatement
	{
		public SkipToPageStatement(string sourceQuestionId, string sourcePrecode, string expectedAnswer, string skipPageName)
			: base(sourceQuestionId, sourcePrecode, expectedAnswer)
		{
			this.skipPageName = skipPageName;
		}

		public string SkipPageName => skipPageName;

        private string skipPageName;
	}
}
