/*
 * Two read-write flags: the horizontal rating scale switch and its exclude-non-scored variant.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface IHorizontalRatingScaleModel
	{
		bool HorizontalRatingScale { get; set; }

		bool HorizontalRatingScaleExcludeNonScored { get; set; }
	}
}
