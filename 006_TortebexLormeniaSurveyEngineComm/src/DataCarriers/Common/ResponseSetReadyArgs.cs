/*
 * An empty class with no members, so an instance carries no data.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	public class ResponseSetReadyArgs
	{
	}
}
