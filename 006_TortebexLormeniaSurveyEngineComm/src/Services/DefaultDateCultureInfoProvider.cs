namespace Tortebex.Lormenia.SurveyEngine.Common.Services
{
  using System.Globalization;
  using System.Threading;
  using DataCarriers.Page;
  using Interfaces;

  /// <summary>
  /// User code should not depend on RuntimeContext since this is internal class, therefore
  /// abstraction layer was added instead.
  /// </summary>
  public class DefaultDateCultureInfoProvider : IDefaultDateCultureInfoProvider
  {
    public CultureInfo GetDefaultDateCultureInfo()
    {
      var formInfo = FormInfoProvider.CurrentFormInfo;
      // Data entry mode, or any page content type other than the default, counts as backend and
      // uses the invariant culture. Otherwise the current thread's culture applies.
      var isBackend = formInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.DataEntry
        || formInfo.SurveyPageContentType != default(SurveyPageContentType);
      
      return isBackend 
        ? CultureInfo.InvariantCulture 
        : Thread.CurrentThread.CurrentCulture;
    }
  }
}
