/*
 * Version strategy that returns every URL unchanged.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ResourceVersion
{
    public class NoVersionStrategy : IResourceVersionStrategy
    {
        public string Apply(string url)
        {
            return url;
        }
    }
}
