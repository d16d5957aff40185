/*
 * Five distinct orders valued 0 to 4, and the rest are aliases, so Rotate and Round both parse to
 * ROTATED (2).
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	[Serializable]
	public enum TraverseOrderType
	{
		INORDER,

		RANDOMIZED,

		ROTATED,

		ALPHABETIC,

		FLIP,

		Static = INORDER,

		NonShuffled = INORDER,

		Randomize = RANDOMIZED,

		Randomized = RANDOMIZED,

		Round = ROTATED,

		Rotate = ROTATED,

		Alphabetic = ALPHABETIC,

		Alphabetically = ALPHABETIC,

		AlphaNumeric = ALPHABETIC,

		Flip = FLIP
	}
}
