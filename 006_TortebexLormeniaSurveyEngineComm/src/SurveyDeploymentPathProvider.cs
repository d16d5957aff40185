/*
 * Resolves the survey deployment folder. A configured SharedSurveyDeploymentPath is returned as
 * is. Otherwise the base is SharedData, or the "shared" folder under ConfirmData, combined with
 * "surveys", or "debugsurveys" for a debug station.
 */
using System.IO;
using Lormenia.Configuration;

namespace Tortebex.Lormenia.SurveyEngine.Common;

public class SurveyDeploymentPathProvider
{
    public static string GetSurveyDeploymentPath(bool isDebugStation = false)
    {
        // Base Path of Shared Survey Content intended to be deployed across multiple hosts
        if (!string.IsNullOrEmpty(LormeniaConfiguration.SharedSurveyDeploymentPath))
            return LormeniaConfiguration.SharedSurveyDeploymentPath;


        return Path.Combine(
            !string.IsNullOrEmpty(LormeniaConfiguration.SharedData) ? 
            LormeniaConfiguration.SharedData : 
            Path.Combine(LormeniaConfiguration.ConfirmData, "shared"), 
            !isDebugStation ? "surveys" : "debugsurveys");
    }
}
