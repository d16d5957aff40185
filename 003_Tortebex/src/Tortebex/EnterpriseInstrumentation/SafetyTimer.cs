/*
 * Disposable timer whose constructor, Pause, Resume and Dispose all do nothing, so its limit
 * argument has no effect.
 */
using System;

namespace Tortebex.EnterpriseInstrumentation
{
    public class SafetyTimer : IDisposable
    {
        public SafetyTimer(int surveyPageCpuLimit)
        { }

        public void Dispose()
        { }

        public void Pause()
        { }

        public void Resume()
        { }
    }
}
