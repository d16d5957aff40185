/*
 * Skip statement that also carries a status string; it still traverses through the inherited
 * SkipAction.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	[Serializable]
	public class SkipToEndStatement: SkipStatement
	{
		public SkipToEndStatement(string sourceQuestionId, string sourcePrecode, string expectedAnswer, string status)
			: base(sourceQuestionId, sourcePrecode, expectedAnswer)
		{
			this.status = status;
		}

		public string Status => status;

        private string status;
	}
}
