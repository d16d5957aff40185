/*
 * Re-registers every stored survey alarm with AlarmManager, as background work started after boot.
 * It reads all alarm rows and dispatches each one to the matching Schedule method on the survey
 * alarm manager. Repeating rows are always re-registered, while one-shot rows are registered only
 * if their start time is still in the future.
 */
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using CoreLibrary.App;
using CoreLibrary.Data.Model;
using CoreLibrary.Data;
using System;
using System.Collections.Generic;

namespace com.lormenia.selfcompapp.services
{
    [Service(Name = "com.lormenia.selfcompapp.services.ScheduleSurveyAlarmJobIntentService")]
    public class ScheduleSurveyAlarmJobIntentService : JobIntentService
    {
        public static void EnqueueWork(Context context, Intent intent)
        {
            // JobIntentService requires the same job id for every piece of work enqueued for one
            // service class; this service uses 2.
            EnqueueWork(context, Java.Lang.Class.FromType(typeof(ScheduleSurveyAlarmJobIntentService)), 2, intent);
        }

        protected override void OnHandleWork(Intent p0)
        {
            var surveyAlarmManager = SelfCompMobile.Instance.GetService<ISurveyAlarmManager>();

            var dataManager = new SurveyAlarmDataManager();
            List<SurveyAlarm> surveyAlarms = dataManager.GetAllSurveyAlarms();

            // Captured once, so every one-shot alarm in this pass is compared against the same
            // moment.
            var now = DateTime.Now;

            foreach (var surveyAlarm in surveyAlarms)
            {
                if (surveyAlarm.Repeating)
                {
                    // The row's shape picks the overload: no weekday and day of month 0 means
                    // daily, a positive day of month means monthly, and anything else is weekly.
                    if (surveyAlarm.DayOfWeek == null && surveyAlarm.DayOfMonth == 0)
                    {
                        surveyAlarmManager.ScheduleRepeatingSurveyAlarmNotification(surveyAlarm.AlarmName, surveyAlarm.ServerInfoId, surveyAlarm.ProjectId, surveyAlarm.SurveyEntryId, surveyAlarm.Body, surveyAlarm.Minute, surveyAlarm.Hour);
                    }
                    else if (surveyAlarm.DayOfMonth > 0)
                    {
                        surveyAlarmManager.ScheduleRepeatingSurveyAlarmNotification(surveyAlarm.AlarmName, surveyAlarm.ServerInfoId, surveyAlarm.ProjectId, surveyAlarm.SurveyEntryId, surveyAlarm.Body, surveyAlarm.Minute, surveyAlarm.Hour, surveyAlarm.DayOfMonth);
                    }
                    else
                    {
                        surveyAlarmManager.ScheduleRepeatingSurveyAlarmNotification(surveyAlarm.AlarmName, surveyAlarm.ServerInfoId, surveyAlarm.ProjectId, surveyAlarm.SurveyEntryId, surveyAlarm.Body, surveyAlarm.Minute, surveyAlarm.Hour, surveyAlarm.DayOfWeek);
                    }
                }
                else if (surveyAlarm.StartDateTime > now)
                {
                    if (GetLocalNotificationType(surveyAlarm) == LocalNotificationType.ScriptedAppNotification)
                    {
                        surveyAlarmManager.ScheduleNotification(surveyAlarm.AlarmName, surveyAlarm.Body, surveyAlarm.StartDateTime);
                    }
                    else if (GetLocalNotificationType(surveyAlarm) == LocalNotificationType.ScriptedSurveyAlarm)
                    {
                        surveyAlarmManager.ScheduleSurveyAlarmNotification(surveyAlarm.AlarmName, surveyAlarm.ServerInfoId, surveyAlarm.ProjectId, surveyAlarm.SurveyEntryId, surveyAlarm.Body, surveyAlarm.StartDateTime);
                    }
                }
            }
        }

        /* 
         * Maps the set for an alarm to its type.
        */
        private LocalNotificationType GetLocalNotificationType(SurveyAlarm surveyAlarm)
        {
            // Classifies a row as a plain app notification only when it has no survey entry, no
            // server info and no project. For example, SurveyEntryId 0, ServerInfoId 0 and
            // ProjectId "" give ScriptedAppNotification, and any non-zero id or non-empty project
            // gives ScriptedSurveyAlarm.
            if (surveyAlarm.SurveyEntryId == 0 && surveyAlarm.ServerInfoId == 0)
            {
                if (surveyAlarm.ProjectId == null || surveyAlarm.ProjectId.Length == 0)
                {
                    return LocalNotificationType.ScriptedAppNotification;
                }
            }
            return LocalNotificationType.ScriptedSurveyAlarm;
        }
    }
}
