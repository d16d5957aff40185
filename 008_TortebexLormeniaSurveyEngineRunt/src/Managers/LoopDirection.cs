/*
 * Loop navigation states, including exits going forward or back.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	internal enum LoopDirection
	{
		ExitGoingBack,
		GoingBack,
		GoingForward,
		ExitGoingForward,
		First,
	};
}
