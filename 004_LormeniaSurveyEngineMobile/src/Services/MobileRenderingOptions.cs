/*
 * Fixes the rendering options for mobile as constants: drag and drop is always off, and searchable
 * multi lists always use load-more.
 */
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Options;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class MobileRenderingOptions : IRenderingOptions
    {
        public bool DragAndDropEnabled
        {
            get { return false; }
        }

        public bool SearchableMultiLoadMoreEnabled
        {
            get { return true; }
        }
    }
}
