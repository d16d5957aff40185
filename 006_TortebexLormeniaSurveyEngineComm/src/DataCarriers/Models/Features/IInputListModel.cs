/*
 * Carries a read-write InputAffixModel for models that support input affixes.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface IInputListModel
	{
		InputAffixModel InputAffix { get; set; }
	}
}
