/*
 * Picks the page rendering mode in a fixed priority order. Tablets always get Default; otherwise a
 * touch device gets Touch when touch phones are enabled, then a generic device gets Generic when
 * generic phones are enabled. A device matching neither rule, or whose matching mode is disabled,
 * also gets Default.
 */
using Tortebex.Lormenia;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public static class RenderingModeSelector
    {
        public static LormeniaConstants.SurveyPageRenderingMode GetRenderingMode(IDeviceInfo deviceInfo, bool touchPhoneEnabled, bool genericPhoneEnabled)
        {
            if (deviceInfo.IsTablet) 
                return LormeniaConstants.SurveyPageRenderingMode.Default;

            if (touchPhoneEnabled && deviceInfo.IsTouch) 
                return LormeniaConstants.SurveyPageRenderingMode.Touch;

            if (genericPhoneEnabled && deviceInfo.IsGeneric) 
                return LormeniaConstants.SurveyPageRenderingMode.Generic;
            
            return LormeniaConstants.SurveyPageRenderingMode.Default;
        }
    }
}
