/*
 * Exposes a read-write MultiCountModel for models supporting the multi-count feature.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface IMultiCountModel
	{
		MultiCountModel MultiCount { get; set; }
	}
}
