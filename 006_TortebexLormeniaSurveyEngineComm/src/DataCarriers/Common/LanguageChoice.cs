namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Language ids a text falls back to; each is a primary language id.
	/// </summary>
	public enum LanguageChoice
	{
		English = 9
	}
}
