/*
 * Enumerates CATI call transfer kinds; InternalCold is the only one defined.
 */
using Tortebex.Lormenia.Authoring.FusionIntergration;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public enum CatiCallTransferType { InternalCold };
}
