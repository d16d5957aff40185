using Tortebex.Lormenia.Authoring.Schema;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	/// <summary>
	/// Values of FSM_Page.NavigationType, the custom navigation the page uses.
	/// </summary>
	internal static class Enums
	{
		public const string NavImage = nameof(CustomNavigationType.Image);
	}
}
