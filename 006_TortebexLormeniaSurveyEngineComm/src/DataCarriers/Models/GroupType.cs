/*
 * Two group kinds, named as they stand: Standart 0 and Collapsible 1.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
	public enum GroupType
	{
		Standart,
		Collapsible
	}
}
