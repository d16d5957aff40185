/*
 * Three optional selection-count bounds (exact, minimum, maximum), where null leaves that bound
 * unset.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface ISelectedCountModel
	{
		int? SelectedCountEqual { get; set; }
		int? SelectedCountMin { get; set; }
		int? SelectedCountMax { get; set; }
	}
}
