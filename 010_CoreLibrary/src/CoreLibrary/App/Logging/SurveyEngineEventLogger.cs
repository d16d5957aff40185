/*
 * Passes survey engine log calls to EventLogger under one of two categories: URL interceptor,
 * chosen by the message text, or general survey engine.
 */
using Lormenia.SurveyEngine.Mobile;
using System;
using System.IO;
using static Lormenia.Capi.Mobile.Common.CommonConstants;

namespace CoreLibrary.App.Logging
{
    public class SurveyEngineEventLogger : ISurveyEngineLogger
    {
        public void LogSurveyEngineEvent(string message, Exception exception = null)
        {
            // A null message throws NullReferenceException here.
            if (message.Contains("Url interceptor"))
            {
                // Only an exception of exactly DirectoryNotFoundException, not a subclass, makes
                // an interceptor message an Error. Any other exception is logged as Info and is
                // not attached.
                if(exception != null && exception.GetType().Equals(typeof(DirectoryNotFoundException)))
                {
                    new EventLogger.LogBuilder(EventLogType.Error, message).Category(EventLogCategory.SurveyEngineUrlInterceptor).Exception(exception).Log();
                }
                else
                {
                    new EventLogger.LogBuilder(EventLogType.Info, message).Category(EventLogCategory.SurveyEngineUrlInterceptor).Log();
                }
            }
            else
            {
                if (exception != null)
                {
                    new EventLogger.LogBuilder(EventLogType.Error, message).Category(EventLogCategory.SurveyEngine).Exception(exception).Log();
                }
                else
                {
                    new EventLogger.LogBuilder(EventLogType.Info, message).Category(EventLogCategory.SurveyEngine).Log();
                }
            }
        }
    }
}
