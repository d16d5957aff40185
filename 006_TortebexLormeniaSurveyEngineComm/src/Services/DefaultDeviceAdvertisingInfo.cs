namespace Tortebex.Lormenia.SurveyEngine.Common.Services
{
  using Interfaces;

  /// <summary>
  /// Default device advertising info
  /// </summary>
  public class DefaultDeviceAdvertisingInfo : IDeviceAdvertisingInfo
  {
    /// <summary>
    /// Returns an empty string
    /// </summary>
    public string GAID => string.Empty;

    /// <summary>
    /// Retrurns false
    /// </summary>
    public bool IsLimitAdTrackingEnabled => false;


    /// <summary>
    /// Returns an empty string
    /// </summary>
    public string IFV => string.Empty;


    /// <summary>
    /// Returns an empty string
    /// </summary>
    public string IFA => string.Empty;

    /// <summary>
    /// Returns false
    /// </summary>
    public bool IsAdvertisingTrackingEnabled => false;

    /// <summary>
    /// Returns an empty string
    /// </summary>
    public string AdvertisingID => string.Empty;
  }
}
