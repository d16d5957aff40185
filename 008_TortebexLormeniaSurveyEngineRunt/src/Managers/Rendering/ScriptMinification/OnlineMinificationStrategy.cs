/*
 * Keeps script URLs as given, except when DebugInfo reports debug mode. In that case it uses
 * NoMinificationStrategy to drop the "-min" suffix.
 */
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptMinification
{
    public class OnlineMinificationStrategy : IScriptMinificationStrategy
    {
        public string Apply(string url)
        {
            return new DebugInfo().IsDebug ? new NoMinificationStrategy().Apply(url) : url;
        }
    }
}
