/*
 * Loads the SmartBannerInfo for an app id string.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface ISmartBannerDataAccess
	{
		SmartBannerInfo GetSmartBannerInfo(string appId);
	}
}
