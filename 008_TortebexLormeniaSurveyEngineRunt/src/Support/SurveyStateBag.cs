#region using

using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Framework.Collections;

#endregion

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
  /// <summary>
  /// An encrypted state bag.
  /// </summary>
  public class SurveyStateBag : StateBag
  {
    /// <summary>
    /// Judgement on whether to put this query parameter into StateBag
    /// </summary>
    public static bool ShouldParameterBeInStateBag(string name)
    {
      return LormeniaConstants.SurveyStateBagParameterSet.Contains(name);
    }

    /// <summary>
    /// Judgement on whether to encrypt GetLink() output
    /// </summary>
    public bool GetUseStateBag(string name, LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
    {
      // GetUseStateBag and GetReadFromStateBag apply the identical rule, so writing and reading a
      // parameter agree. Change both together.
      return
        ShouldParameterBeInStateBag(name)
        && Common.ServiceLocator.Locator.GetService<Lormenia.SurveyEngine.Common.Interfaces.ISurveyLinkService>().IsStateBagSupportedInExecutionMode(surveyExecutionMode)
        && (AlwaysUseStateBag || LormeniaConstants.ProtectedSurveyParameterSet.Contains(name));
    }

    /// <summary>
    /// Judgement on whether to decrypt GetLink() output
    /// </summary>
    public bool GetReadFromStateBag(string name, LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
    {
      return
        ShouldParameterBeInStateBag(name)
        && Common.ServiceLocator.Locator.GetService<Lormenia.SurveyEngine.Common.Interfaces.ISurveyLinkService>().IsStateBagSupportedInExecutionMode(surveyExecutionMode)
        && (AlwaysUseStateBag || LormeniaConstants.ProtectedSurveyParameterSet.Contains(name));
    }

    /// <summary>
    /// Null until first read; the decision is then computed once per bag instance.
    /// </summary>
    private bool? useStateBag=null;

    /// <summary>
    /// Use state bag for system request parameters instead of specific request parameters. Only necessary for anonymous surveys where specific request parameters are route values and not query string values.
    /// </summary>
    public bool AlwaysUseStateBag
    {
      get
      {
        if (useStateBag == null)
        {
          var formInfo = FormInfoProvider.CurrentFormInfo;
          // Requires a current form info, since formInfo is dereferenced without a null check.
          if (Tortebex.Lormenia.Core.Common.SurveyEngine.StateBagHelper.IsStateBagSupportedInExecutionMode(formInfo.SurveyExecutionMode))
          {
            // Cati always uses the bag. Other supported modes follow the package's
            // EncryptSystemRequestParameters flag, which loads the package through the cache on
            // first access.
            if (formInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Cati)
            {
              useStateBag = true;
            }
            else
            {
              var surveyPackageCacheEntry = SurveyPackageCache.GetSurveyPackageCacheEntry(formInfo.ProjectId, formInfo.SurveyExecutionMode);
              useStateBag = surveyPackageCacheEntry.SurveyPackage.SurveyInfo.EncryptSystemRequestParameters;
            }
          }
          else
          {
            useStateBag = false;
          }
        }
        return (bool) useStateBag;
      }
    }

    /// <summary>
    /// Loads an encrypted string
    /// </summary>
    public void LoadStateBagFromString(string state)
    {
      // Decrypts first, then checks the channel. In Cati mode, or when there is no form info, the
      // bag must carry __channel "cati". Other modes with a form info skip the check.
      LoadEncryptedState(state);
      var packageCacheEntry = FormInfoProvider.CurrentFormInfo;
      bool isVulnerableState = false;
      if (packageCacheEntry != null)
      {
        isVulnerableState = packageCacheEntry.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Cati && this["__channel"] != "cati";
      }
      else
      {
        isVulnerableState = this["__channel"] != "cati";
      }
      if (isVulnerableState)
      {
        throw new Tortebex.Lormenia.Exceptions.SecurityException("Required channel parameter is not contained in statebag.");
      }
    }
  }
}
