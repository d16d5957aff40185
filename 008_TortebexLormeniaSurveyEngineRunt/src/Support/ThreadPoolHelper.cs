/*
 * Queues a typed callback on the thread pool, catching any exception it throws and logging it when
 * verbose exception tracing is enabled, so failures do not escape onto the pool thread.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
  public static class ThreadPoolHelper
  {
    public static bool QueueUserWorkItem<T>(T state, Action<T> callback, string workItemCategory)
    {
      return ThreadPool.QueueUserWorkItem(s =>
      {
        try
        {
          // The cast restores the state passed to QueueUserWorkItem as T.
          callback((T)s);
        }
        catch (Exception ex)
        {
          if (TraceSwitches.ExceptionSwitch.TraceVerbose)
            Trace.WriteLine(ex, workItemCategory);
        }
      }, state);
    }
  }
}
