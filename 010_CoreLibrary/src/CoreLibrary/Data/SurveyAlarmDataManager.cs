/*
 * Stores, updates, looks up and deletes SurveyAlarm rows in a SQLite database, with every
 * operation run as a callback handed to the inherited Perform method. The Create overloads are
 * upserts: each first checks whether a matching row exists and either rewrites its fields and
 * calls Update, or builds a new row and calls Insert. Two overloads describe a one-shot alarm at a
 * StartDateTime (Repeating false), and three describe a repeating alarm by Minute and Hour,
 * optionally narrowed by DayOfWeek or DayOfMonth (Repeating true). The readers copy query results
 * out of the callback into a local variable that the method returns once Perform has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreLibrary.Data.Model;
using SQLite;

namespace CoreLibrary.Data
{
    /// <summary>
    /// Inherits Perform from CoreDatabaseManager; every method here passes it a lambda that
    /// receives the SQLite connection.
    /// </summary>
    public class SurveyAlarmDataManager : CoreDatabaseManager
    {
        /// <summary>
        /// One-shot alarm keyed by notification id alone. ServerInfoId, ProjectId and SurveyEntryId
        /// are never written here, so an existing row keeps its values and a new row keeps whatever
        /// a fresh SurveyAlarm starts with.
        /// </summary>
        public void Create(string notificationId, string alarmName, string body, DateTime startDateTime)
        {
            this.Perform(connection =>
            {
                // The existence check and the fetch below are two separate queries with the same
                // predicate, and First is reached only after Any has returned true. If several
                // rows share the id, only the first one returned is updated.
                if (connection.Table<SurveyAlarm>().Any(p => notificationId.Equals(p.NotificationId)))
                {
                    // On update, CreatedDateTime is not touched, so it still records when the row
                    // was first inserted. Minute, Hour, DayOfWeek and DayOfMonth are also left as
                    // stored.
                    var surveyAlarm = connection.Table<SurveyAlarm>().First(p => notificationId.Equals(p.NotificationId));
                    surveyAlarm.NotificationId = notificationId;
                    surveyAlarm.AlarmName = alarmName;
                    surveyAlarm.Body = body;
                    surveyAlarm.StartDateTime = startDateTime;
                    surveyAlarm.Repeating = false;
                    connection.Update(surveyAlarm);
                }
                else
                {
                    var surveyAlarm = new SurveyAlarm();
                    // CreatedDateTime is set only on insert and uses local time.
                    surveyAlarm.CreatedDateTime = DateTime.Now;
                    surveyAlarm.NotificationId = notificationId;
                    surveyAlarm.AlarmName = alarmName;
                    surveyAlarm.Body = body;
                    surveyAlarm.StartDateTime = startDateTime;
                    surveyAlarm.Repeating = false;
                    connection.Insert(surveyAlarm);
                }
            });
        }

        /// <summary>
        /// One-shot alarm like the overload above, but the match key is the combination of
        /// notificationId, projectId and surveyEntryId. The same notification id under a different
        /// project or entry therefore produces a separate row, not an update.
        /// </summary>
        public void Create(string notificationId, string alarmName, int serverInfoId, string projectId, int surveyEntryId, string body, DateTime startDateTime)
        {
            this.Perform(connection =>
            {
                // All three key fields must be equal. For example, ("n1", "p1", 5) does not match
                // a stored row ("n1", "p1", 6), so a new row is inserted.
                if (connection.Table<SurveyAlarm>().Any(p => notificationId.Equals(p.NotificationId) && projectId.Equals(p.ProjectId) && surveyEntryId == p.SurveyEntryId))
                {
                    var surveyAlarm = connection.Table<SurveyAlarm>().First(p => notificationId.Equals(p.NotificationId) && projectId.Equals(p.ProjectId) && surveyEntryId == p.SurveyEntryId);
                    surveyAlarm.NotificationId = notificationId;
                    surveyAlarm.AlarmName = alarmName;
                    surveyAlarm.Body = body;
                    surveyAlarm.ServerInfoId = serverInfoId;
                    surveyAlarm.ProjectId = projectId;
                    surveyAlarm.SurveyEntryId = surveyEntryId;
                    surveyAlarm.StartDateTime = startDateTime;
                    surveyAlarm.Repeating = false;
                    connection.Update(surveyAlarm);
                }
                else
                {
                    var surveyAlarm = new SurveyAlarm();
                    // Besides the key, the insert also records serverInfoId, which is not part of
                    // the match.
                    surveyAlarm.CreatedDateTime = DateTime.Now;
                    surveyAlarm.NotificationId = notificationId;
                    surveyAlarm.AlarmName = alarmName;
                    surveyAlarm.Body = body;
                    surveyAlarm.ServerInfoId = serverInfoId;
                    surveyAlarm.ProjectId = projectId;
                    surveyAlarm.SurveyEntryId = surveyEntryId;
                    surveyAlarm.StartDateTime = startDateTime;
                    surveyAlarm.Repeating = false;
                    connection.Insert(surveyAlarm);
                }
            });
        }

        /// <summary>
        /// Repeating alarm defined by minute and hour only. It uses the same three-field key as the
        /// other project-scoped overloads.
        /// </summary>
        public void Create(string notificationId, string alarmName, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour)
        {
            this.Perform(connection =>
            {
                if (connection.Table<SurveyAlarm>().Any(p => notificationId.Equals(p.NotificationId) && projectId.Equals(p.ProjectId) && surveyEntryId == p.SurveyEntryId))
                {
                    var surveyAlarm = connection.Table<SurveyAlarm>().First(p => notificationId.Equals(p.NotificationId) && projectId.Equals(p.ProjectId) && surveyEntryId == p.SurveyEntryId);
                    surveyAlarm.NotificationId = notificationId;
                    surveyAlarm.AlarmName = alarmName;
                    surveyAlarm.Body = body;
                    surveyAlarm.ServerInfoId = serverInfoId;
                    surveyAlarm.ProjectId = projectId;
                    surveyAlarm.SurveyEntryId = surveyEntryId;
                    surveyAlarm.Minute = minute;
                    surveyAlarm.Hour = hour;
                    // Clearing DayOfWeek and zeroing DayOfMonth on update removes any weekly or
                    // monthly setting this row had before. Without this, switching an alarm to the
                    // hour/minute form would keep the old day restriction.
                    surveyAlarm.DayOfWeek = null;
                    surveyAlarm.DayOfMonth = 0;
                    surveyAlarm.Repeating = true;
                    connection.Update(surveyAlarm);
                }
                else
                {
                    // The insert path does not assign DayOfWeek or DayOfMonth and relies on the
                    // initial values of a new SurveyAlarm.
                    var surveyAlarm = new SurveyAlarm();
                    surveyAlarm.CreatedDateTime = DateTime.Now;
                    surveyAlarm.NotificationId = notificationId;
                    surveyAlarm.AlarmName = alarmName;
                    surveyAlarm.Body = body;
                    surveyAlarm.ServerInfoId = serverInfoId;
                    surveyAlarm.ProjectId = projectId;
                    surveyAlarm.SurveyEntryId = surveyEntryId;
                    surveyAlarm.Minute = minute;
                    surveyAlarm.Hour = hour;
                    surveyAlarm.Repeating = true;
                    connection.Insert(surveyAlarm);
                }
            });
        }

        /// <summary>
        /// Repeating alarm restricted to a day of week, stored as the given string without any
        /// checks.
        /// </summary>
        public void Create(string notificationId, string alarmName, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour, string dayOfWeek)
        {
            this.Perform(connection =>
            {
                if (connection.Table<SurveyAlarm>().Any(p => notificationId.Equals(p.NotificationId) && projectId.Equals(p.ProjectId) && surveyEntryId == p.SurveyEntryId))
                {
                    var surveyAlarm = connection.Table<SurveyAlarm>().First(p => notificationId.Equals(p.NotificationId) && projectId.Equals(p.ProjectId) && surveyEntryId == p.SurveyEntryId);
                    surveyAlarm.NotificationId = notificationId;
                    surveyAlarm.AlarmName = alarmName;
                    surveyAlarm.Body = body;
                    surveyAlarm.ServerInfoId = serverInfoId;
                    surveyAlarm.ProjectId = projectId;
                    surveyAlarm.SurveyEntryId = surveyEntryId;
                    surveyAlarm.Minute = minute;
                    surveyAlarm.Hour = hour;
                    surveyAlarm.DayOfWeek = dayOfWeek;
                    // Resets DayOfMonth to 0 so a row that was previously monthly holds only the
                    // weekly setting.
                    surveyAlarm.DayOfMonth = 0;
                    surveyAlarm.Repeating = true;
                    connection.Update(surveyAlarm);
                }
                else
                {
                    var surveyAlarm = new SurveyAlarm();
                    surveyAlarm.CreatedDateTime = DateTime.Now;
                    surveyAlarm.NotificationId = notificationId;
                    surveyAlarm.AlarmName = alarmName;
                    surveyAlarm.Body = body;
                    surveyAlarm.ServerInfoId = serverInfoId;
                    surveyAlarm.ProjectId = projectId;
                    surveyAlarm.SurveyEntryId = surveyEntryId;
                    surveyAlarm.Minute = minute;
                    surveyAlarm.Hour = hour;
                    surveyAlarm.DayOfWeek = dayOfWeek;
                    surveyAlarm.Repeating = true;
                    connection.Insert(surveyAlarm);
                }
            });
        }

        /// <summary>
        /// Repeating alarm restricted to a day of month. dayOfMonth is stored as given, with no
        /// range check.
        /// </summary>
        public void Create(string notificationId, string alarmName, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour, int dayOfMonth)
        {
            this.Perform(connection =>
            {
                if (connection.Table<SurveyAlarm>().Any(p => notificationId.Equals(p.NotificationId) && projectId.Equals(p.ProjectId) && surveyEntryId == p.SurveyEntryId))
                {
                    var surveyAlarm = connection.Table<SurveyAlarm>().First(p => notificationId.Equals(p.NotificationId) && projectId.Equals(p.ProjectId) && surveyEntryId == p.SurveyEntryId);
                    surveyAlarm.NotificationId = notificationId;
                    surveyAlarm.AlarmName = alarmName;
                    surveyAlarm.Body = body;
                    surveyAlarm.ServerInfoId = serverInfoId;
                    surveyAlarm.ProjectId = projectId;
                    surveyAlarm.SurveyEntryId = surveyEntryId;
                    surveyAlarm.Minute = minute;
                    surveyAlarm.Hour = hour;
                    surveyAlarm.DayOfMonth = dayOfMonth;
                    // Nulls DayOfWeek so a row that was previously weekly holds only the monthly
                    // setting. Together with the two resets above, at most one of the day fields
                    // is set after any repeating update.
                    surveyAlarm.DayOfWeek = null;
                    surveyAlarm.Repeating = true;
                    connection.Update(surveyAlarm);
                }
                else
                {
                    var surveyAlarm = new SurveyAlarm();
                    surveyAlarm.CreatedDateTime = DateTime.Now;
                    surveyAlarm.NotificationId = notificationId;
                    surveyAlarm.AlarmName = alarmName;
                    surveyAlarm.Body = body;
                    surveyAlarm.ServerInfoId = serverInfoId;
                    surveyAlarm.ProjectId = projectId;
                    surveyAlarm.SurveyEntryId = surveyEntryId;
                    surveyAlarm.Minute = minute;
                    surveyAlarm.Hour = hour;
                    surveyAlarm.DayOfMonth = dayOfMonth;
                    surveyAlarm.Repeating = true;
                    connection.Insert(surveyAlarm);
                }
            });
        }

        /// <summary>
        /// Deletes by primary key Id, not by notification id. An id with no matching row deletes
        /// nothing, and the affected row count returned by Execute is ignored.
        /// </summary>
        public void Remove(int surveyAlarmId)
        {
            this.Perform(connection =>
            {
                // The id is passed as a bound parameter to the placeholder, not concatenated into
                // the SQL text.
                connection.Execute("DELETE FROM SurveyAlarm WHERE Id = ?", surveyAlarmId);
            });
        }

        /// <summary>
        /// Returns every row in the table, in no specified order.
        /// </summary>
        public List<SurveyAlarm> GetAllSurveyAlarms()
        {
            // The empty list is what the caller gets if the callback never assigns result, so
            // callers never receive null from this method.
            var result = new List<SurveyAlarm>();
            this.Perform(connection =>
            {
                result = connection.Table<SurveyAlarm>().ToList();
            });
            return result;
        }

        /// <summary>
        /// Returns all alarms whose ProjectId equals projectId, or an empty list when none match.
        /// </summary>
        public List<SurveyAlarm> GetSurveyAlarms(string projectId)
        {
            var result = new List<SurveyAlarm>();
            this.Perform(connection =>
            {
                // The Where lambda is translated by the SQLite library into a SQL condition and is
                // not run in C# against each row.
                result = connection.Table<SurveyAlarm>().Where(e => e.ProjectId.Equals(projectId)).ToList();
            });
            return result;
        }

        /// <summary>
        /// Loads every row with the entry id and returns the first one, or null when there are
        /// none. No ordering is applied, so when several rows match, which one is returned is not
        /// fixed by this code.
        /// </summary>
        public SurveyAlarm GetSurveyAlarmBySurveyEntryId(int surveyEntryId)
        {
            var result = new List<SurveyAlarm>();
            this.Perform(connection =>
            {
                result = connection.Table<SurveyAlarm>().Where(e => e.SurveyEntryId == surveyEntryId).ToList();
            });
            // The null return on no match distinguishes this method from
            // GetSurveyAlarmsBySurveyEntryId, which returns an empty list instead.
            if (result.Count > 0)
            {
                return result[0];
            }
            return null;
        }

        /// <summary>
        /// Same query as the single-row variant above, but returns the whole list.
        /// </summary>
        public List<SurveyAlarm> GetSurveyAlarmsBySurveyEntryId(int surveyEntryId)
        {
            var result = new List<SurveyAlarm>();
            this.Perform(connection =>
            {
                result = connection.Table<SurveyAlarm>().Where(e => e.SurveyEntryId == surveyEntryId).ToList();
            });
            return result;
        }

        /// <summary>
        /// Returns the first row with the notification id, or null. Rows created by different
        /// project-scoped overloads can share a notification id, and only one of them comes back
        /// here.
        /// </summary>
        public SurveyAlarm GetSurveyAlarmByNotificationId(string notificationId)
        {
            var result = new List<SurveyAlarm>();
            this.Perform(connection =>
            {
                result = connection.Table<SurveyAlarm>().Where(e => e.NotificationId.Equals(notificationId)).ToList();
            });
            if (result.Count > 0)
            {
                return result[0];
            }
            return null;
        }

        /// <summary>
        /// Narrows the lookup to rows where both the entry id and the notification id match, and
        /// returns the first such row or null.
        /// </summary>
        public SurveyAlarm GetSurveyAlarmBySurveyIdNotificationId(int surveyEntryId, string notificationId)
        {
            var result = new List<SurveyAlarm>();
            this.Perform(connection =>
            {
                // The result is still collected as a list and only the first element is used.
                result = connection.Table<SurveyAlarm>().Where(e => (e.SurveyEntryId == surveyEntryId && e.NotificationId.Equals(notificationId))).ToList();
            });
            if (result.Count > 0)
            {
                return result[0];
            }
            return null;
        }

        /// <summary>
        /// Returns true when at least one row has this notification id, including when several
        /// rows share it. It returns false when no row matches.
        /// </summary>
        public Boolean CheckNotificationIdExists(string notificationId)
        {
            // Stays null unless the callback finds a row, so the method returns false when no row
            // matches.
            SurveyAlarm surveyAlarm = null;
            Perform(connection =>
            {
                // FirstOrDefault stops at the first match, so at most one row is read and only its
                // existence is used.
                surveyAlarm = connection.Table<SurveyAlarm>().FirstOrDefault(e => e.NotificationId.Equals(notificationId));

            });
            return surveyAlarm != null;
        }
    }
}
