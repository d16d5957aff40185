/*
 * Groups the settings of a smart app banner: app ids for the Google and Apple stores, a bundle id,
 * a URL scheme, labels, button colors and an icon URL. All are plain settable strings with no
 * checks.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers
{
    public class SmartBannerInfo
    {
        public string AppId { get; set; }
        public string GoogleStoreAppId { get; set; }
        public string AppleStoreAppId { get; set; }
        public string IosBundleId { get; set; }        
        public string AppUrlSchema { get; set; }
        public string SmartBannerAppLabel { get; set; }
        public string SmartBannerCompanyLabel { get; set; }       
        public string SmartBannerButtonBackgroundColor { get; set; }
        public string SmartBannerButtonTextColor { get; set; }
        public string SmartBannerAppIconUrl { get; set; }

    }
}
