/*
 * Six answer item kinds valued 0 to 5, where ExpandableDirEnt and ExternalDirEnt alias
 * ExpandableAnswer (4) and ExternalAnswer (5).
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	[Serializable]
	public enum AnswerItemType
	{
		Normal,

		Standalone,

		GroupHeader,

		GroupAnswer,

		ExpandableAnswer,

		ExternalAnswer,

		ExpandableDirEnt = ExpandableAnswer,

		ExternalDirEnt = ExternalAnswer
	}
}
