/*
 * Each layout box part walks itself through the ILegacyLayoutRenderer it is given.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	public interface ILayoutBoxPart
	{
		void Traverse(ILegacyLayoutRenderer converter);
	}
}
