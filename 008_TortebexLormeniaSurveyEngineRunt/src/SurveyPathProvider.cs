/*
 * Creates a SurveyPathProviderBase backed by the ISurveyPathProvider registered with the service
 * locator.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Paths;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime
{
    public class SurveyPathProvider : SurveyPathProviderBase
    {
        public SurveyPathProvider()
            : base(Locator.GetService<ISurveyPathProvider>())
        {
        }
    }
}
