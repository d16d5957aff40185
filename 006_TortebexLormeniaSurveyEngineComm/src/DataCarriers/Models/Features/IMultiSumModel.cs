/*
 * Exposes a read-write MultiSumModel for models supporting the multi-sum feature.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface IMultiSumModel
	{
		MultiSumModel MultiSum { get; set; }
	}
}
