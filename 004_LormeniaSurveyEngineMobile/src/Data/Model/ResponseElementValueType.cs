/*
 * Kinds of value a response element holds: text or geographic point.
 */
namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
	public enum ResponseElementValueType
	{
		String,
		GeoPoint,
	}
}
