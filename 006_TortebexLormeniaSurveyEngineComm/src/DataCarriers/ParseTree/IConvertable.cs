/*
 * Lets a parse-tree element traverse an IParseTreeConverter and carry a scratch object.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	public interface IConvertable
	{
		void Traverse(IParseTreeConverter converter);

		object ScratchBuf { get; set; }
	}
}
