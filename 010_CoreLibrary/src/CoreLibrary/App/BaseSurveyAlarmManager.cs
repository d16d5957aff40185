/*
 * Validates, records and looks up survey alarm notifications, and leaves the platform-specific
 * scheduling and cancelling to subclasses through the abstract members. The protected helpers fall
 * into two groups: validation (IsNotificationContentValid, IsDateComponentsValid) and database
 * bookkeeping (the AddDB and ClearDB methods). Every stored row is keyed by a composite id built
 * from the survey entry id and the caller's notification id. Each database or preference access
 * creates a fresh SurveyAlarmDataManager or AppPrefDataManager, so the class holds no state beyond
 * its 60-day constant. GetLastSurveyNotificationDate rebuilds the most recent past firing of each
 * stored alarm, one-off or repeating, to report when an entry was last notified.
 */
using System;
using System.Collections.Generic;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.App.Logging;

namespace CoreLibrary.App
{
    /// <summary>
    /// Implements ISurveyAlarmManager. The abstract members are where a platform schedules, clears
    /// and reacts to notifications, while the concrete members here only touch the database and app
    /// preferences.
    /// </summary>
    public abstract class BaseSurveyAlarmManager : ISurveyAlarmManager
    {
        /// <summary>
        /// Upper bound, in days, on how far ahead a one-off notification may start; in
        /// IsStartDateTimeWithinTimeLimit, 60 days becomes 5,184,000 seconds.
        /// </summary>
        private const int MaxDaysAllowedForFutureNotification = 60;

        /// <summary>
        /// The three repeating overloads differ only in period: minute and hour alone, plus a
        /// weekday string, or plus a day of month. These match the three repeating AddDBSurveyAlarm
        /// overloads and the daily, weekly and monthly cases in
        /// GetLatestDateTimeForRepeatingSurveyAlarm.
        /// </summary>
        public abstract ScheduleSurveyAlarmResult ScheduleNotification(string notificationId, string body, DateTime startDateTime);
        public abstract ScheduleSurveyAlarmResult ScheduleSurveyAlarmNotification(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, DateTime startDateTime);
        public abstract ScheduleSurveyAlarmResult ScheduleRepeatingSurveyAlarmNotification(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour);
        public abstract ScheduleSurveyAlarmResult ScheduleRepeatingSurveyAlarmNotification(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour, string dayOfWeek);
        public abstract ScheduleSurveyAlarmResult ScheduleRepeatingSurveyAlarmNotification(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour, int dayOfMonth);
        public abstract void ClearSurveyAlarmNotificationBySurveyEntryId(int surveyEntryId);
        public abstract void ClearSurveyAlarmNotificationBySurveyEntryIdAndNotificationId(int surveyEntryId, string notificationId);

        public abstract bool IsAppNotifcationsEnabled();
        public abstract void OnNotificationTriggered(string notificationId);
        public abstract void OnNotificationAppLaunch();

        /// <summary>
        /// Returns false only when the alarm exists and belongs to the survey entry currently open,
        /// so a reminder is not shown for a survey the user is already in. An empty or non-numeric
        /// stored open-entry preference means no survey is open.
        /// </summary>
        public bool ShouldShowSurveyAlarmBasedOnInProgressSurvey(string notificationId)
        {
            // The preference holds the id of the entry currently opened, which StartDefaultSurvey
            // in BaseBranchManager writes; the empty default comes back when nothing was stored.
            var currentOpenSurveyEntryId = new AppPrefDataManager().GetPref("appprefkeys_currentopenedsurveyentryid", "").Value;
            var surveyAlarmManager = new SurveyAlarmDataManager();
            var exists = surveyAlarmManager.CheckNotificationIdExists(notificationId);
            // The checks short-circuit left to right, so the alarm row is fetched only once it is
            // known to exist and the preference parses. For example, an alarm stored for entry 7
            // while the preference reads "7" yields false, while a preference of "" or an unknown
            // notification id yields true.
            return !exists || !int.TryParse(currentOpenSurveyEntryId, out var openSurveyEntryId) || !(surveyAlarmManager.GetSurveyAlarmByNotificationId(notificationId).SurveyEntryId == openSurveyEntryId);
        }

        /// <summary>
        /// Maps the SurveyNotificationDaysOfWeek names, ignoring case, to 0 for Sunday through 6
        /// for Saturday, the same numbering as System.DayOfWeek, so a cast DayOfWeek can be
        /// compared with the result. "wed" gives 3, anything unrecognised gives -1, and a null
        /// string throws because Equals is called on it.
        /// </summary>
        protected int WeekdayNumberZeroBasedForDayOfWeek(string dayOfWeek)
        {
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Sun.ToString(), StringComparison.OrdinalIgnoreCase)) return 0;
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Mon.ToString(), StringComparison.OrdinalIgnoreCase)) return 1;
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Tue.ToString(), StringComparison.OrdinalIgnoreCase)) return 2;
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Wed.ToString(), StringComparison.OrdinalIgnoreCase)) return 3;
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Thu.ToString(), StringComparison.OrdinalIgnoreCase)) return 4;
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Fri.ToString(), StringComparison.OrdinalIgnoreCase)) return 5;
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Sat.ToString(), StringComparison.OrdinalIgnoreCase)) return 6;
            return -1;
        }

        /// <summary>
        /// Same lookup shifted by one, Sunday 1 through Saturday 7; "Mon" gives 2, and an
        /// unrecognised name still gives -1.
        /// </summary>
        protected int WeekdayNumberOneBasedForDayOfWeek(string dayOfWeek)
        {
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Sun.ToString(), StringComparison.OrdinalIgnoreCase)) return 1;
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Mon.ToString(), StringComparison.OrdinalIgnoreCase)) return 2;
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Tue.ToString(), StringComparison.OrdinalIgnoreCase)) return 3;
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Wed.ToString(), StringComparison.OrdinalIgnoreCase)) return 4;
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Thu.ToString(), StringComparison.OrdinalIgnoreCase)) return 5;
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Fri.ToString(), StringComparison.OrdinalIgnoreCase)) return 6;
            if (dayOfWeek.Equals(SurveyNotificationDaysOfWeek.Sat.ToString(), StringComparison.OrdinalIgnoreCase)) return 7;
            return -1;
        }

        /// <summary>
        /// Compares in seconds against local now, with both ends inclusive. A start 61 days ahead
        /// is 5,270,400 seconds and fails, and any start already in the past gives a negative count
        /// and fails too.
        /// </summary>
        protected bool IsStartDateTimeWithinTimeLimit(DateTime startDateTime)
        {
            var maxSecondsAllowed = TimeSpan.FromDays(MaxDaysAllowedForFutureNotification).TotalSeconds;
            var secondsToAlarm = (startDateTime - DateTime.Now).TotalSeconds;
            return secondsToAlarm <= maxSecondsAllowed && secondsToAlarm >= 0;
        }

        /// <summary>
        /// Checks minute (0–59) before hour (0–23) and returns only the first failure, with the
        /// offending value as text, so minute 60 with hour 24 reports just InvalidMinute. Every
        /// failure carries the label "SetRepeatingSurveyNotification".
        /// </summary>
        protected ScheduleSurveyAlarmResult IsDateComponentsValid(int minute, int hour)
        {
            if (minute < 0 || minute > 59)
            {
                return new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.InvalidMinute, minute.ToString(), "SetRepeatingSurveyNotification");
            }
            if (hour < 0 || hour > 23)
            {
                return new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.InvalidHour, hour.ToString(), "SetRepeatingSurveyNotification");
            }
            return new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.Success);
        }

        /// <summary>
        /// Runs the time check first, then rejects any weekday name that the zero-based lookup maps
        /// to -1.
        /// </summary>
        protected ScheduleSurveyAlarmResult IsDateComponentsValid(int minute, int hour, string dayOfWeek)
        {
            var result = IsDateComponentsValid(minute, hour);
            if (result.ResultType != ScheduleSurveyAlarmResultType.Success)
            {
                return result;
            }
            var dayOfWeeknValue = WeekdayNumberZeroBasedForDayOfWeek(dayOfWeek);
            return (dayOfWeeknValue < 0) ?
            new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.InvalidDayOfWeek, dayOfWeek, "SetRepeatingSurveyNotification") :
            new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.Success);
        }

        /// <summary>
        /// Checks only the 1–31 range, not the month's length, so 31 passes here and is clamped to
        /// the month's last day later, when the latest occurrence is computed.
        /// </summary>
        protected ScheduleSurveyAlarmResult IsDateComponentsValid(int minute, int hour, int dayOfMonth)
        {
            var result = IsDateComponentsValid(minute, hour);
            if (result.ResultType != ScheduleSurveyAlarmResultType.Success)
            {
                return result;
            }
            return (dayOfMonth < 1 || dayOfMonth > 31) ?
            new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.InvalidDayOfMonth, dayOfMonth.ToString(), "SetRepeatingSurveyNotification") :
            new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.Success);
        }

        /// <summary>
        /// The id is checked before the body, so when both are null or empty only
        /// NotificationIdEmpty is reported.
        /// </summary>
        protected ScheduleSurveyAlarmResultType IsNotificationContentValid(string notificationId, string body)
        {
            if (string.IsNullOrEmpty(notificationId))
            {
                return ScheduleSurveyAlarmResultType.NotificationIdEmpty;
            }
            if (string.IsNullOrEmpty(body))
            {
                return ScheduleSurveyAlarmResultType.NotifcationBodyEmpty;
            }
            return ScheduleSurveyAlarmResultType.Success;
        }

        /// <summary>
        /// Adds the time window to the content checks; a start in the past or more than 60 days out
        /// gives DateTimeExceedLimit.
        /// </summary>
        protected ScheduleSurveyAlarmResultType IsNotificationContentValid(string notificationId, string body, DateTime startDateTime)
        {
            var scheduleResult = IsNotificationContentValid(notificationId, body);
            if (scheduleResult != ScheduleSurveyAlarmResultType.Success)
            {
                return scheduleResult;
            }
            return !IsStartDateTimeWithinTimeLimit(startDateTime) ?
             ScheduleSurveyAlarmResultType.DateTimeExceedLimit :
             ScheduleSurveyAlarmResultType.Success;
        }

        /// <summary>
        /// Positive for a future start and negative for a past one, measured from local now.
        /// </summary>
        protected double CalculateSecondsToTriggerNotification(DateTime startDateTime)
        {
            var maxSecondsAllowed = TimeSpan.FromDays(MaxDaysAllowedForFutureNotification).TotalSeconds;
            return (startDateTime - DateTime.Now).TotalSeconds;
        }

        /// <summary>
        /// Deletes every stored alarm row for the entry, one by one, and returns the NotificationId
        /// of each removed row; an entry with no alarms gives an empty array and changes nothing.
        /// </summary>
        protected string[] ClearDBSurveyAlarmBySurveyEntryId(int surveyEntryId)
        {
            var surveyAlarmManager = new SurveyAlarmDataManager();
            var surveyAlarmsList = surveyAlarmManager.GetSurveyAlarmsBySurveyEntryId(surveyEntryId);
            var surveyNotificationIdList = new List<string>();

            foreach (SurveyAlarm item in surveyAlarmsList)
            {
                surveyAlarmManager.Remove(item.Id);
                surveyNotificationIdList.Add(item.NotificationId);
            }
            return surveyNotificationIdList.ToArray();
        }

        /// <summary>
        /// Looks the row up by composite id, so entry 12 with "morning" searches for "12_morning".
        /// A found row is removed and its stored NotificationId returned; otherwise the composite
        /// id is returned without touching the database.
        /// </summary>
        protected string ClearDBSurveyAlarmBySurveyEntryIdAndNotifcationId(int surveyEntryId, string notificationId)
        {
            var generatedNotificationId = GenerateNotificationIdForAlarmSurvey(surveyEntryId, notificationId);
            var surveyAlarmManager = new SurveyAlarmDataManager();
            var surveyAlarm = surveyAlarmManager.GetSurveyAlarmBySurveyIdNotificationId(surveyEntryId, generatedNotificationId);
            if (surveyAlarm != null)
            {
                surveyAlarmManager.Remove(surveyAlarm.Id);
                return surveyAlarm.NotificationId;
            }
            return generatedNotificationId;
        }

        /// <summary>
        /// General notifications have no survey entry, so they are keyed with entry 0, for example
        /// "0_morning". Both the composite id and the caller's id go to Create, and the composite
        /// id is returned.
        /// </summary>
        protected string AddDBGeneralNotification(string notificationId, string body, DateTime startDateTime)
        {
            var generatedNotificationId = GenerateNotificationIdForAlarmSurvey(0, notificationId);
            var surveyAlarmManager = new SurveyAlarmDataManager();
            surveyAlarmManager.Create(generatedNotificationId, notificationId, body, startDateTime);
            EventLogger.AppInfo($"SetAppNotification | notificationId: {notificationId} | body: {body} | startDateTime: {startDateTime.ToString()}");
            return generatedNotificationId;
        }

        /// <summary>
        /// One-off survey alarm: stores the start time together with server, project and entry,
        /// logs the details and returns the composite id.
        /// </summary>
        protected string AddDBSurveyAlarm(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, DateTime startDateTime)
        {
            var generatedNotificationId = GenerateNotificationIdForAlarmSurvey(surveyEntryId, notificationId);
            var surveyAlarmManager = new SurveyAlarmDataManager();
            surveyAlarmManager.Create(generatedNotificationId, notificationId, serverInfoId, projectId, surveyEntryId, body, startDateTime);
            EventLogger.AppInfo($"SetSurveyNotification | notificationId: {notificationId} | body: {body} | startDateTime: {startDateTime.ToString()} | serverInfoId: {serverInfoId.ToString()} | projectId: {projectId} | surveyEntryId: {surveyEntryId.ToString()}");
            return generatedNotificationId;
        }

        /// <summary>
        /// Repeating alarm with only minute and hour, which
        /// GetLatestDateTimeForRepeatingSurveyAlarm treats as a daily slot.
        /// </summary>
        protected string AddDBSurveyAlarm(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour)
        {
            var generatedNotificationId = GenerateNotificationIdForAlarmSurvey(surveyEntryId, notificationId);
            var surveyAlarmManager = new SurveyAlarmDataManager();
            surveyAlarmManager.Create(generatedNotificationId, notificationId, serverInfoId, projectId, surveyEntryId, body, minute, hour);
            EventLogger.AppInfo($"SetRepeatingSurveyNotification | notificationId: {notificationId} | body: {body} | minute: {minute.ToString()} | hour: {hour.ToString()} | serverInfoId: {serverInfoId.ToString()} | projectId: {projectId} | surveyEntryId: {surveyEntryId.ToString()}");
            return generatedNotificationId;
        }

        /// <summary>
        /// Weekly variant; the weekday string is stored exactly as given, and the name check lives
        /// in IsDateComponentsValid.
        /// </summary>
        protected string AddDBSurveyAlarm(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour, string dayOfWeek)
        {
            var generatedNotificationId = GenerateNotificationIdForAlarmSurvey(surveyEntryId, notificationId);
            var surveyAlarmManager = new SurveyAlarmDataManager();
            surveyAlarmManager.Create(generatedNotificationId, notificationId, serverInfoId, projectId, surveyEntryId, body, minute, hour, dayOfWeek);
            EventLogger.AppInfo($"SetRepeatingSurveyNotification | notificationId: {notificationId} | body: {body} | minute: {minute.ToString()} | hour: {hour.ToString()} | dayOfWeek: {dayOfWeek} | serverInfoId: {serverInfoId.ToString()} | projectId: {projectId} | surveyEntryId: {surveyEntryId.ToString()}");
            return generatedNotificationId;
        }

        /// <summary>
        /// Monthly variant; the day of month is stored unclamped, and it is fitted to short months
        /// only when occurrences are computed.
        /// </summary>
        protected string AddDBSurveyAlarm(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour, int dayOfMonth)
        {
            var generatedNotificationId = GenerateNotificationIdForAlarmSurvey(surveyEntryId, notificationId);
            var surveyAlarmManager = new SurveyAlarmDataManager();
            surveyAlarmManager.Create(generatedNotificationId, notificationId, serverInfoId, projectId, surveyEntryId, body, minute, hour, dayOfMonth);
            EventLogger.AppInfo($"SetRepeatingSurveyNotification | notificationId: {notificationId} | body: {body} | minute: {minute.ToString()} | hour: {hour.ToString()} | dayOfMonth: {dayOfMonth.ToString()} | serverInfoId: {serverInfoId.ToString()} | projectId: {projectId} | surveyEntryId: {surveyEntryId.ToString()}");
            return generatedNotificationId;
        }

        /// <summary>
        /// Keeps the latest occurrence strictly before now across all of the entry's alarms, using
        /// DateTime.MinValue as the "none yet" marker. For example, checked at 10:00, a one-off
        /// alarm at 09:00 today and a daily alarm at 08:00, both created earlier, give 09:00; an
        /// entry with no past firings gives null.
        /// </summary>
        public DateTime? GetLastSurveyNotificationDate(int surveyEntryId)
        {
            DateTime lastSurveyDate = DateTime.MinValue;
            SurveyAlarmDataManager surveyAlarmManager = new SurveyAlarmDataManager();
            List<SurveyAlarm> surveyAlarmList = surveyAlarmManager.GetSurveyAlarmsBySurveyEntryId(surveyEntryId);
            DateTime currentDateTime = DateTime.Now;
            foreach (var surveyAlarm in surveyAlarmList)
            {
                if (surveyAlarm.Repeating)
                {
                    var lastRepeatingSurveyDate = GetLatestDateTimeForRepeatingSurveyAlarm(currentDateTime, surveyAlarm);
                    // Null means the alarm did not yet exist at its latest slot, so it is ignored;
                    // an occurrence exactly equal to now is also skipped by the strict comparison.
                    if (lastRepeatingSurveyDate.HasValue && lastRepeatingSurveyDate.Value > lastSurveyDate && currentDateTime > lastRepeatingSurveyDate.Value)
                    {
                        lastSurveyDate = lastRepeatingSurveyDate.Value;
                    }
                }
                else
                {
                    // A one-off alarm counts only once its start time has passed; future ones are
                    // ignored.
                    if (surveyAlarm.StartDateTime > lastSurveyDate && currentDateTime > surveyAlarm.StartDateTime)
                    {
                        lastSurveyDate = surveyAlarm.StartDateTime;
                    }
                }
            }
            if (lastSurveyDate.Equals(DateTime.MinValue))
            {
                return null;
            }
            else
            {
                return lastSurveyDate;
            }
        }

        /*
         * Get the latest date time with respect to current date time for the given surveyAlarm.
         * Returns null if the surveyAlarm was created after the latest date time.
         */
        private DateTime? GetLatestDateTimeForRepeatingSurveyAlarm(DateTime currentDateTime, SurveyAlarm surveyAlarm)
        {
            // Finds the most recent slot at or before now for a repeating alarm. A positive
            // DayOfMonth wins, then a recognised weekday, and otherwise the alarm is treated as
            // daily at its hour and minute; the slot is then checked against the alarm's creation
            // time.
            int weekdayValue = -1;
            int dayOfMonthValue = 0;
            bool useDayOfMonth = false;
            int hourValue = surveyAlarm.Hour;
            int minuteValue = surveyAlarm.Minute;

            // Day of month takes precedence, so a row with both fields set is handled as monthly.
            if (surveyAlarm.DayOfMonth > 0)
            {
                dayOfMonthValue = surveyAlarm.DayOfMonth;
                useDayOfMonth = true;
            }
            else if (surveyAlarm.DayOfWeek != null && (surveyAlarm.DayOfWeek.Length > 0))
            {
                // An unrecognised weekday string returns -1, and the alarm then falls through to
                // the daily branch.
                weekdayValue = WeekdayNumberZeroBasedForDayOfWeek(surveyAlarm.DayOfWeek);
            }

            if (weekdayValue >= 0)
            {
                // Today's date at the alarm's hour and minute, built as local time to match
                // DateTime.Now.
                DateTime repeatingHourMinuteForToday = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, hourValue, minuteValue, 0, DateTimeKind.Local);
                if (weekdayValue == (int)(repeatingHourMinuteForToday.DayOfWeek) && currentDateTime >= repeatingHourMinuteForToday)
                {
                    // if TRUE, dayofweek is today, and current date time is greater than or equal to the time set for repeating weekly survey, return value
                    return VerifyDateTimeAgainstCreatedSurveyDateTime(repeatingHourMinuteForToday, surveyAlarm);
                }
                else
                {
                    // Starts from yesterday and steps back one day at a time, never more than a
                    // week back. A Wednesday alarm checked on a Wednesday before its time skips
                    // today and lands on the previous Wednesday, seven days earlier.
                    DateTime searchForWeekdayMatchDate = repeatingHourMinuteForToday.AddDays(-1);
                    while ((int)searchForWeekdayMatchDate.DayOfWeek != weekdayValue)
                    {
                        searchForWeekdayMatchDate = searchForWeekdayMatchDate.AddDays(-1);
                    }
                    return VerifyDateTimeAgainstCreatedSurveyDateTime(searchForWeekdayMatchDate, surveyAlarm);
                }
            }
            else
            {
                // Overwritten in both branches below.
                DateTime repeatingDateHourMinute = DateTime.Now;
                if (useDayOfMonth)
                {
                    // A day that does not exist in the current month is clamped to the month's
                    // last day, for example day 31 in April gives the 30th.
                    repeatingDateHourMinute = new DateTime(currentDateTime.Year, currentDateTime.Month, Math.Min(dayOfMonthValue, DateTime.DaysInMonth(currentDateTime.Year, currentDateTime.Month)), hourValue, minuteValue, 0, DateTimeKind.Local);
                }
                else
                {
                    repeatingDateHourMinute = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, hourValue, minuteValue, 0, DateTimeKind.Local);
                }
                // A slot still ahead of now, because today's time or this month's day has not
                // arrived, is moved back one period in the else branch.
                if (repeatingDateHourMinute <= currentDateTime)
                {
                    return VerifyDateTimeAgainstCreatedSurveyDateTime(repeatingDateHourMinute, surveyAlarm);
                }
                else
                {
                    // AddMonths clamps to the earlier month's length. A day-31 alarm checked on 10
                    // March gives 31 March, which is still ahead, so the result is 28 or 29
                    // February.
                    return useDayOfMonth ? VerifyDateTimeAgainstCreatedSurveyDateTime(repeatingDateHourMinute.AddMonths(-1), surveyAlarm) : VerifyDateTimeAgainstCreatedSurveyDateTime(repeatingDateHourMinute.AddDays(-1), surveyAlarm);
                }
            }
        }

        /*
         * Returns a DateTime if the SurveyAlarm was created prior to the passed in DateTime. Otherwise null is returned.
         */
        private DateTime? VerifyDateTimeAgainstCreatedSurveyDateTime(DateTime dateTime, SurveyAlarm surveyAlarm)
        {
            // Ticks are compared directly, so Kind plays no part, and a slot exactly at the
            // creation time still counts.
            return ((dateTime.Ticks >= surveyAlarm.CreatedDateTime.Ticks) ? dateTime : (DateTime?)null);
        }

        /*
         * Checks if the survey was opened via the survey notification, by checking the saved survey alarm notification ID. 
         */
        public bool IsLaunchedBySurveyAlarmNotification()
        {
            // The default is empty, so only a non-empty stored notification id counts as a launch
            // from an alarm notification.
            var currentDeviceVariable = new AppPrefDataManager().GetPref("appprefkeys_alarmnotificationid", "").Value;
            return currentDeviceVariable.Length > 0;
        }

        /// <summary>
        /// Composite key of entry id, underscore and the caller's id, so 12 and "morning" give
        /// "12_morning"; the same caller id under different entries yields distinct rows.
        /// </summary>
        private string GenerateNotificationIdForAlarmSurvey(int surveyEntryId, string authorNotificationId)
        {
            return $"{surveyEntryId}_{authorNotificationId}";
        }
    }
}
