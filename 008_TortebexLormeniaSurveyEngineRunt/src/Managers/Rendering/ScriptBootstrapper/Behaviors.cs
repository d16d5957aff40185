/*
 * Two independent boolean flags that callers set and read; the class holds no logic.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper
{
    public class Behaviors
    {
        public bool HasImageButtonExclusiveField { get; set; }
        public bool HasHierarchyOrList { get; set; }
    }
}
