/*
 * Implements IExceptionLogger with a LogException that discards the exception it is given, so
 * logging calls have no effect.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using System;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyExceptionLogger : IExceptionLogger
    {
        public void LogException(Exception ex)
        {
             // No exception logger yet.
        }
    }
}
