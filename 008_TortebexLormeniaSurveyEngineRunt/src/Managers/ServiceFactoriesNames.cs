namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Names under which service factories are registered in the service locator; the main
    /// factory is the one registered without a name.
    /// </summary>
    public static class ServiceFactoriesNames
    {
        public const string MainFactory = "";
    }
}
