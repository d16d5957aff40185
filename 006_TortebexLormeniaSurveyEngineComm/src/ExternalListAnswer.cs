/*
 * Pairs an answer code with its display text for an external list.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public class ExternalListAnswer
	{
		public string Code { get; set; }
		public string Text { get; set; }
	}
}
