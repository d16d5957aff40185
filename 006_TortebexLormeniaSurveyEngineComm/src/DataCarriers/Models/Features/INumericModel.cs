/*
 * Exposes a read-write NumericModel for models supporting numeric input settings.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface INumericModel
	{
		NumericModel Numeric { get; set; }
	}
}
