/*
 * Three script languages, valued 0 to 2 in declaration order.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	public enum SurveyScriptCodeType
	{
		JScriptDotNet,

		JavaScript,

		CSharp
	}
}
