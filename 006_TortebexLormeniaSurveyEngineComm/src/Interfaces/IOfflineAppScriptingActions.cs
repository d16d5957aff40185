/*
 * Lets survey scripts drive the native app: audio capture returns a media id string that
 * StopAudioCapture takes, and it also postpones interviews and sends custom event notifications.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IOfflineAppScriptingActions
  {
    string StartAudioCapture(int minDuration, int maxDuration);
    void StopAudioCapture(string mediaId);
    void PostponeInterview(string description, bool removeOnSync);
    void NotifyNativeApp(string provider, string eventName, Object customData);
  }
}
