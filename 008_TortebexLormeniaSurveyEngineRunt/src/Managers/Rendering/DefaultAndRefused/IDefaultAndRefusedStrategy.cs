/*
 * Strategy that applies a set of per-question default and refused answer precodes for a given
 * document type.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DefaultAndRefused
{
	public interface IDefaultAndRefusedStrategy
	{
		void Apply(IEnumerable<IDefaultAndRefusedInfo> defaultAndRefusedInfoList,DocumentType documentType);
	}
}
