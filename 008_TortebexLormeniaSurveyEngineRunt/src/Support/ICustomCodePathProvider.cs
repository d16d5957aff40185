namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    /// <summary>
    /// Provides a base path for custom code.
    /// </summary>
    public interface ICustomCodePathProvider
    {
        /// <summary>
        /// Calculates the base path for custom code using information provided by concrete implementation.
        /// </summary>
        /// <returns>Base path for custom code.</returns>
        string GetCustomCodeBasePath();
    }
}
