/*
 * Returns the container's StartupScript as a string, or null when the script is not set.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
    public static class StartupScriptExtension
    {
        public static string GetStartupScript(this IStartupScript container)
        {
            string resultStr = null;

            if (container.StartupScript != null)
            {
                resultStr = container.StartupScript.ToString();
            }
            return resultStr;
        }
    }
}
