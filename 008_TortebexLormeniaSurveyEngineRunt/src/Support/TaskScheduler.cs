/*
 * Runs callbacks on pool tasks, either independently or chained one after another, and logs each
 * task's fault when verbose exception tracing is on.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Tortebex.Lormenia.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
  public class TaskScheduler
  {
    /// <summary>
    /// An already started empty task gives the first sequenced callback something to continue from.
    /// </summary>
    private Task _lastScheduledTask = Task.Factory.StartNew(() => { });

    public Task Add(Action callback, string workItemCategory)
    {
      var task = Task.Factory.StartNew(callback);
      AddErrorHandling(task, workItemCategory);
      return task;
    }

    public Task AddToSequence(Action callback, string workItemCategory)
    {
      // Plain ContinueWith runs after the previous task whatever its outcome, so one failure does
      // not stop later callbacks.
      var task = _lastScheduledTask.ContinueWith(t => callback());
      AddErrorHandling(task, workItemCategory);
      _lastScheduledTask = task;
      return task;
    }

    private void AddErrorHandling(Task task, string workItemCategory)
    {
      task.ContinueWith(t =>
      {
        // Reading t.Exception marks the fault as observed.
        var innerException = t.Exception;
        if (TraceSwitches.ExceptionSwitch.TraceVerbose)
          Trace.WriteLine(innerException, workItemCategory);
      }, TaskContinuationOptions.OnlyOnFaulted);
    }

  }
}
