/*
 * Enums for responsive view models. NavigationButtons is a flag set, so Back | Forward is 3 and
 * None is 0.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public enum AnswerImageAppearance
	{
		Full, Partial
	}

	[Flags]
	public enum NavigationButtons
	{
		None = 0, Back = 1, Forward = 2, Ok = 4
	}
}
