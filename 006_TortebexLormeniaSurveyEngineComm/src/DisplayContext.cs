/*
 * Runtime display mode; XLAT is set while text substitution expressions run.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public enum DisplayContext
	{
		XLAT = 0,
		EXPR = 1,
		Script,
		CodeBook,
		Runtime
	}
}
