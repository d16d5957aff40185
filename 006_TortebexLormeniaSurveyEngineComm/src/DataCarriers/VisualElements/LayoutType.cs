/*
 * Defines two layout enums, each starting at None = 0, so a default-initialized field reads as
 * None.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	public enum LayoutType
	{
		None=0,
		Normal,
		GroupHeader,
		GroupAnswer,

		Banner,

		Cell,

		Element,

		Header,

		List,

		ListBoxGroupHeader
	}

	public enum LayoutBoxColumnType
	{
		None=0,
		Double,
		Label,
		Input,

		Question
	}
}
