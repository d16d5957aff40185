/*
 * A single Validate method that takes a CodeFragment together with its code string.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	public interface ICodeFragmentScriptFunctionValidator
	{
		void Validate(CodeFragment codeFragment, string code);
	}
}
