/*
 * Six serializable traverse modes, valued STATIC 0 through AssignCompound 5.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	[Serializable]
	public enum TraverseModeType
	{
		STATIC,

		DYNAMIC,

		None,

		ReadValue,

		DoNothing,

		AssignCompound
	}
}
