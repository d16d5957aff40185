/*
 * Enumerates open input kinds, from text and numeric to date, photo and slider; None = 0 is the
 * default value.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	public enum OpenType 
	{
		None = 0,
		Open,
		MultiOpen,
		Other,
		Password,
		Numeric,
		MultiNumeric,
		Ranking,
		Date,
		Photo,

		HiddenValue,

		KeyinNumeric,

		NumbersText,

		SliderNumericOpen,

		TextBox	
	}
}
