/*
 * Returns an empty string for any ThreadAbortException, whatever state it carries.
 */
using System.Threading;

namespace Tortebex.Lormenia.Core.Common.SurveyEngine
{
    public static class ThreadAbortExceptionExtensions
    {
        public static string GetExceptionState(this ThreadAbortException exception)
        {
            return string.Empty;
        }
    }
}
