/*
 * Tells whether a page renderer is the data entry renderer, and creates new instances of it.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.Rdg
{
    public class RdgService : IRdgService
    {
        public bool IsRdgRenderer(ISurveyPageRenderer renderer)
        {
            // A type test, so any subclass of DataEntryRenderer also counts.
            return renderer is DataEntryRenderer;
        }

        public ISurveyPageRenderer CreateDataEntryRenderer()
        {
            return new DataEntryRenderer();
        }
    }
}
