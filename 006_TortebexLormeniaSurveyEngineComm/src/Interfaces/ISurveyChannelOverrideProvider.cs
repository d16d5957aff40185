/*
 * Returns a nullable SurveyChannels value for overriding the channel.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface ISurveyChannelOverrideProvider
	{
		SurveyChannels? GetChannel();
	}
}
