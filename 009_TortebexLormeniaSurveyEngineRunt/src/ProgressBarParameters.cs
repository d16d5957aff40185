namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	/// <summary>
	/// Positions of the progress bar placeholder parameters; the tag name is the fourth, as
	/// PrepareProgressbar reads it.
	/// </summary>
	internal static class ProgressBarParameters
	{
		public const int CustomTagName = 3;
	}
}
