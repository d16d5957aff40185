/*
 * Maps a script URL to its unminified file by replacing every "-min.js" with ".js", for example
 * "yui-min.js" becomes "yui.js".
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptMinification
{
    public class NoMinificationStrategy : IScriptMinificationStrategy
    {
        public string Apply(string url)
        {
            return url.Replace("-min.js", ".js");
        }
    }
}
