/*
 * Hands out cached survey packages by project id, forwarding to the shared survey package cache
 * and defaulting to respondent execution mode.
 */
using System.Collections.Concurrent;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Lormenia.SurveyEngine.Mobile.API
{
  public class SurveyPackageProvider
  {
    public SurveyPackageCacheEntry GetSurveyPackage(string projectId, SurveyExecutionMode executionMode = SurveyExecutionMode.Respondent)
    {
      return SurveyPackageCache.GetSurveyPackageCacheEntry(projectId, executionMode);
    }
  }
}
