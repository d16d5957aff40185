/*
 * Schedules, cancels and queries local reminders for the app or for a project, and checks or opens
 * the app's notification settings.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IOfflineAppNotifications
	{
		void SetAppNotification(string reminderName, string displayLabel, DateTime dateTime);
		void SetSurveyNotification(string projectId, string reminderName, string displayLabel, DateTime dateTime);
		/// <summary>
		/// minuteOfHour is required, while hourOfDay and dayOfMonth are nullable and dayOfWeek is a
		/// string.
		/// </summary>
		void SetRepeatingSurveyNotification(string projectId, string reminderName, string displayLabel, int minuteOfHour, int? hourOfDay, string dayOfWeek, int? dayOfMonth);
		void CancelSurveyNotification(string projectId, string reminderName);
    void CancelSurveyNotifications(string projectId);
		DateTime? GetLastSurveyNotificationDate(string projectId);
    bool IsAppNotificationEnabled();
    void ShowAppNotificationSettingsDialog();
	}
}
