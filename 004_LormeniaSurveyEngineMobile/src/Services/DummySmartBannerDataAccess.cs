/*
 * Implements ISmartBannerDataAccess by returning null for every app id, so callers receive no
 * smart banner information from it.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummySmartBannerDataAccess : ISmartBannerDataAccess
    {
        public SmartBannerInfo GetSmartBannerInfo(string appId)
        {
            return null;
        }
    }
}
