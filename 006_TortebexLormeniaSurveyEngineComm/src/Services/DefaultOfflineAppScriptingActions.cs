/*
 * Implements the scripting actions as no-ops. Starting audio capture yields no media id (null),
 * and stopping capture, postponing an interview or notifying the native app all return
 * immediately.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Services
{
  using Interfaces;

  /// <summary>
  /// The default implementation for <see cref="IOfflineAppScriptingActions"/>.
  /// </summary>
  public class DefaultOfflineAppScriptingActions : IOfflineAppScriptingActions
  {
    public string StartAudioCapture(int minDuration, int maxDuration) => null;

    public void StopAudioCapture(string mediaId)
    {
      return;
    }

    public void PostponeInterview(string description, bool removeOnSync)
    {
      return;
    }

    public void NotifyNativeApp(string provider, string eventName, object customData)
    {
      return;
    }
  }
}
