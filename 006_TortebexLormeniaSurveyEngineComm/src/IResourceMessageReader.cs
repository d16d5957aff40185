/*
 * Resolves a resource name into a LangObj.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IResourceMessageReader
    {
        LangObj GetResource(string resourceName);
    }
}
