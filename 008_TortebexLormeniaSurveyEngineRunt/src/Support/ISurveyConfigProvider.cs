/*
 * Declares a lookup that returns a SurveyConfig for a given path string.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    using Tortebex.Lormenia.SurveyEngine.Common;

    public interface ISurveyConfigProvider
    {
        SurveyConfig GetSurveyConfig(string path);
    }
}
