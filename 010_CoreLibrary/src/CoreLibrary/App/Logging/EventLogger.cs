/*
 * Records structured event logs to local storage through EventLogDataManager and echoes each
 * message to ConsoleLogger. The static helpers pick a type and category and hand off to
 * LogBuilder. LogBuilder's chained calls collect a message, an exception and string properties,
 * then Log writes one EventLog row with the properties serialized as JSON. Initialize passes the
 * storage root path to EventLogDataManager. Every LogBuilder fetches an IDeviceManager from
 * SelfCompMobile when it is constructed.
 */
using Lormenia.Capi.Mobile.Common;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Sychronization.Task;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using static Lormenia.Capi.Mobile.Common.CommonConstants;

namespace CoreLibrary.App.Logging
{
    public static class EventLogger
    {       
        public static void Initialize(string rootPath)
        {
            EventLogDataManager.Initialize(rootPath);
        }

        public static void AppInfo(string message)
        {
            new LogBuilder(EventLogType.Info, message).Category(EventLogCategory.Application).Log();
        }

        public static void AppError(string message, Exception exception = null, bool crash = false)
        {
            // With crash set, ErrorType = Crash is added to the properties; exception may be null
            // in either branch.
            if (crash)
            {
                new LogBuilder(EventLogType.Error, message).Category(EventLogCategory.Application)
                    .Exception(exception).Property(LogPropertyKeys.ErrorType, "Crash").Log();
            }
            else
            {
                new LogBuilder(EventLogType.Error, message).Category(EventLogCategory.Application).Exception(exception).Log();
            }
        }

        public static void SyncInfo(string message, Dictionary<string, object> syncProperty)
        {
            new LogBuilder(EventLogType.Info, message).Category(EventLogCategory.Sync).Property(LogPropertyKeys.Property, syncProperty).Log();
        }

        /// <summary>
        /// With no exception, or one that SyncTaskUtils does not attribute to the HTTP client, the
        /// entry is an Error with no StatusCode. For an HTTP-client failure the status code
        /// decides: only codes of 500 and above are Errors, so 404 logs as Info and 503 as Error.
        /// The numeric code is then added as a StatusCode property.
        /// </summary>
        public static void SyncError(string message, Dictionary<string, object> syncProperty, Exception exception = null)
        {
            bool byHttpClient = false;
            EventLogType eventLogType = EventLogType.Error;
            var statusCode = HttpStatusCode.InternalServerError;

            if (exception != null)
            {
                statusCode = SyncTaskUtils.GetResponseCode(out byHttpClient, exception);
                if (byHttpClient)
                {
                    eventLogType = (int)statusCode >= (int)HttpStatusCode.InternalServerError ? EventLogType.Error : EventLogType.Info;
                }
            }

            var builder = new LogBuilder(eventLogType, message).Category(EventLogCategory.Sync).Property(LogPropertyKeys.Property, syncProperty).Exception(exception);
            if (byHttpClient)
            {
                builder.Property("StatusCode", (int)statusCode);
            }

            builder.Log();
        }

        /// <summary>
        /// Both short overloads pass an empty message, so LogBuilder.Log uses the exception's
        /// message when there is one.
        /// </summary>
        public static void SyncError(Dictionary<string, object> syncProperty, SyncTaskEventArgs eventArgs)
        {
            SyncError(syncProperty, eventArgs.FailedExcpetion);
        }

        public static void SyncError(Dictionary<string, object> syncProperty, Exception failedException)
        {
            SyncError("", syncProperty, failedException);
        }

        /// <summary>
        /// Builds one event log entry. Every setter returns the builder so calls chain, and a later
        /// value for the same property key overwrites an earlier one.
        /// </summary>
        public class LogBuilder
        {
            private const string AppFamily = "SelfCompApp";
            private EventLogCategory _category;
            private EventLogType _type;
            private string _message;
            private Exception _exception;
            private Dictionary<string, string> _properties;
            private EventLogDataManager _eventLogDataManager;
            
            /// <summary>
            /// Seeds AppFamily, DeviceId and DeviceEncrypted from the device manager service,
            /// defaults the category to Application and creates its own EventLogDataManager for
            /// Log.
            /// </summary>
            public LogBuilder(EventLogType type, string message)
            {
                var deviceManager = SelfCompMobile.Instance.GetService<IDeviceManager>();
                _properties = new Dictionary<string, string>
                {
                    { LogPropertyKeys.AppFamily, AppFamily },
                    { LogPropertyKeys.DeviceId, deviceManager.DeviceId },
                    { LogPropertyKeys.DeviceEncrypted , deviceManager.IsEncrypted.ToString() }
                };
                _message = message;
                _category = EventLogCategory.Application;
                _type = type;
                _eventLogDataManager = new EventLogDataManager();
            }

            public LogBuilder Category(EventLogCategory category)
            {
                _category = category;
                return this;
            }

            public LogBuilder Exception(Exception exception)
            {
                _exception = exception;
                return this;
            }

            public LogBuilder Property(string key, string value)
            {
                // This overload turns null into an empty string, so it never stores null.
                _properties[key] = value == null ? "" : value;
                return this;
            }

            /// <summary>
            /// A null or empty dictionary stores an empty string under key. Under the Property key,
            /// keys in KeysToInclude become top-level properties and the rest are joined as "key =
            /// value" lines. For example, {ProjectId: p1, Count: 3, Note: null} gives ProjectId =
            /// p1 and a Property made of the lines "Count = 3" and "Note = ". With any other key, a
            /// non-empty dictionary is ignored.
            /// </summary>
            public LogBuilder Property(string key, Dictionary<string, object> infoDictionary)
            {

                if (infoDictionary == null || infoDictionary.Count == 0)
                {
                    _properties[key] = "";
                }
                else if (key.Equals(LogPropertyKeys.Property))
                {
                    var propertyString = new System.Text.StringBuilder();

                    var isFirstItem = true;
                    foreach (var kvItem in infoDictionary)
                    {

                        if (LogPropertyKeys.KeysToInclude.Contains(kvItem.Key))
                        {
                            _properties[kvItem.Key] = kvItem.Value != null ? kvItem.Value.ToString() : "";
                        }
                        else if (!LogPropertyKeys.KeysToIgnore.Contains(kvItem.Key)) //ignore the key words
                        {
                            if (!isFirstItem)
                            {
                                propertyString.Append("\n");
                            }
                            else
                            {
                                isFirstItem = false;
                            }

                            propertyString.Append(kvItem.Key);
                            propertyString.Append(" = ");
                            propertyString.Append(kvItem.Value != null ? kvItem.Value.ToString() : "");

                        }
                    }

                    // Written even when every key was lifted out or ignored, which leaves an empty
                    // string.
                    _properties[LogPropertyKeys.Property] = propertyString.ToString();
                }

                return this;
            }

            public LogBuilder Property(string key, int value)
            {
                // Invariant culture keeps locale-specific number formatting out of the stored
                // JSON.
                _properties[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                return this;
            }

            /// <summary>
            /// Copies values as given, nulls included, overwriting any existing key such as the
            /// device defaults.
            /// </summary>
            public LogBuilder Properties(Dictionary<string, string> newProperties)
            {
                foreach (var kvItem in newProperties)
                {
                    _properties[kvItem.Key] = kvItem.Value;
                }
                return this;
            }

            /// <summary>
            /// Each call creates and stores a new row, so calling Log twice on one builder stores
            /// two entries.
            /// </summary>
            public void Log()
            {
                var eventLog = new EventLog();

                eventLog.Category = _category;
                eventLog.Type = _type;
                eventLog.Message = _message;

                if (_exception == null)
                {
                    eventLog.Exception = "";
                }
                else
                {
                    // An empty message falls back to the exception's message; the full exception
                    // text, stack trace included, goes to Exception.
                    if (string.IsNullOrEmpty(_message))
                    {
                        eventLog.Message = _exception.Message;
                    }
                    eventLog.Exception = _exception.ToString();
                }

                eventLog.Properties = JsonConvert.SerializeObject(_properties);
                // The timestamp is local time from DateTime.Now, not UTC.
                eventLog.Created = DateTime.Now;

                ConsoleLogger.EventLog(eventLog.Message);

                _eventLogDataManager.InsertEventLog(eventLog);
            }
        }
    }
}
