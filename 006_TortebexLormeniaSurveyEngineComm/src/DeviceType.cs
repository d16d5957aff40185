using System.ComponentModel;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Contains a list of device types supported by the Survey Engine web server. 
    /// This is primarily focused on engagment options, which are presented to respondents before
    /// entering the survey. Web server applications may internally support additional device types.
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 is not a defined device type.
        /// </summary>
        [Description("Desktop device")] Desktop = 1,
        [Description("Touch screen device")] Touch = 2,
        [Description("Generic mobile phone")] Generic = 3,
    }
}
