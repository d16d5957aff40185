namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	/// <summary>
	/// Values of a grid layout's scroll settings: no scrolling, or scrolling at the size the layout
	/// gives.
	/// </summary>
	internal static class ScrollControlModus
	{
		public const int Off = 0;

		public const int Specified = 2;
	}
}
