/*
 * Marks a faulted task's exception as observed through a fault-only continuation, without waiting
 * on the task.
 */
using System;
using System.Threading.Tasks;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    static public class TaskExtensions
    {
        public static Task ObserveErrors(this Task task)
        {
            task.ContinueWith(c =>
            {
                // simply accessing the exception will mark it "Checked"
                var e = c.Exception;
            }, TaskContinuationOptions.OnlyOnFaulted);
            // Returns the original task, not the continuation, so callers still await its real
            // outcome.
            return task;
        }
    }
}
