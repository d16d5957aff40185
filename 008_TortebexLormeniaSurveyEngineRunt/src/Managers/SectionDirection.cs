/*
 * Section navigation outcome: stay on the same page, go forward, or go back.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	internal enum SectionDirection
	{
		StayOnSamePage,
		Forward,
		Backward,
	};
}
