/*
 * Exposes an optional maximum length as int?, where null holds no limit.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface IMaxLengthModel
	{
		int? MaxLength { get; set; }
	}
}
