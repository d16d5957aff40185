/*
 * Implements offline app notifications with no effect. Scheduling, cancelling and the settings
 * dialog all return at once, no last notification date is returned, and notifications report as
 * disabled.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Services
{
  using System;
  using Interfaces;

  public class DefaultOfflineAppNotifications : IOfflineAppNotifications
  {
    public void SetAppNotification(string reminderName, string displayLabel, DateTime dateTime)
    {
      return;
    }

    public void SetSurveyNotification(string projectId, string reminderName, string displayLabel, DateTime dateTime)
    {
      return;
    }

    public void SetRepeatingSurveyNotification(
      string projectId,
      string reminderName,
      string displayLabel,
      int minuteOfHour,
      int? hourOfDay,
      string dayOfWeek,
      int? dayOfMonth)
    {
      return;
    }

    public void CancelSurveyNotification(string projectId, string reminderName)
    {
      return;
    }

    public void CancelSurveyNotifications(string projectId)
    {
      return;
    }

    /// <summary>
    /// Returns null because nothing is ever scheduled here, so callers must cope with having no
    /// date.
    /// </summary>
    public DateTime? GetLastSurveyNotificationDate(string projectId) => null;

    /// <summary>
    /// Returns false, which matches every scheduling call being ignored.
    /// </summary>
    public bool IsAppNotificationEnabled() => false;

    public void ShowAppNotificationSettingsDialog()
    {
      return;
    }
  }
}
