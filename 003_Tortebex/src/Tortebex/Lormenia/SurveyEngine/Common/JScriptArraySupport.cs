namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Contains methods that add functionality to JScript arrays to the script code.
    /// </summary>
    public class JScriptArraySupport
    {
    }
}
