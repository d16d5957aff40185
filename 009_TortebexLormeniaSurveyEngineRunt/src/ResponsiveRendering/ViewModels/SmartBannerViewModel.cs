/*
 * Holds the labels, button colours, icon and the open and install URLs that a smart banner needs,
 * plus its own IsRtl flag.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class SmartBannerViewModel
    {
        public string AppLabel { get; set; }
        public string CompanyLabel { get; set; }
        public string ButtonBackgroundColor { get; set; }
        public string ButtonTextColor { get; set; }
        public string AppIconUrl { get; set; }
        public string OpenAppUrl { get; set; }
        public string InstallUrl { get; set; }
        public bool IsRtl { get; set; }
    }
}
