/*
 * Measures elapsed wall-clock time and user-mode CPU time from construction onward. The
 * constructor records DateTime.Now and the thread's user time from GetThreadTimes. Each elapsed
 * property reads the current value again and subtracts the stored start.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
  using Tortebex.Lormenia.Core.Common.SurveyEngine;
  using System;

  public class ThreadTimer : IDisposable
  {
    private bool disposed;
    private DateTime startRealTime;
    private ulong startCPUTime;
    private IntPtr threadHandle;

    public ThreadTimer()
    {
      threadHandle = SafeNativeMethods.GetCurrentThread();

      startRealTime = DateTime.Now;

      FileTime ftCreation = new FileTime();
      FileTime ftExit = new FileTime();
      FileTime ftKernel = new FileTime();
      FileTime ftUser = new FileTime();

      SafeNativeMethods.GetThreadTimes(threadHandle, ref ftCreation, ref ftExit, ref ftKernel, ref ftUser);
      // Only user time is kept. Kernel time is read but ignored, so the CPU figures exclude time
      // spent in kernel mode.
      startCPUTime = ftUser.Nanos;
    }

    public int TickCount
    {
      get
      {
        return SafeNativeMethods.GetTickCount();
      }
    }

    public ulong QueryPerformanceCounter
    {
      get
      {
        FileTime ft;
        SafeNativeMethods.QueryPerformanceCounter(out ft);
        return ft.Nanos;
      }
    }

    public ulong ElapsedCpuMillis
    {
      get
      {
        // Converts 100-nanosecond units to milliseconds: 25,000,000 units gives 2500 ms, and any
        // remainder is dropped.
        return ElapsedCpu100NanoUnits / 10000;
      }
    }

    // cpu time with units of 100 nanoseconds
    public ulong ElapsedCpu100NanoUnits
    {
      get
      {
        FileTime ftCreation = new FileTime();
        FileTime ftExit = new FileTime();
        FileTime ftKernel = new FileTime();
        FileTime ftUser = new FileTime();

        SafeNativeMethods.GetThreadTimes(threadHandle, ref ftCreation, ref ftExit, ref ftKernel, ref ftUser);
        // Subtracting the user time captured at construction makes this the CPU time used since
        // then, not the thread's total.
        return ftUser.Nanos - startCPUTime;
      }
    }

    public ulong ElapsedRealMillis
    {
      get
      {
        // Based on DateTime.Now, so a system clock change during timing shifts the result. The
        // cast drops fractional milliseconds.
        return (ulong)(DateTime.Now - startRealTime).TotalMilliseconds;
      }
    }

    #region IDisposable Members

    /// <summary>
    /// Only marks the instance as disposed. When called through Dispose, it also stops the
    /// finalizer from running. The flag makes repeated calls harmless.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposed)
      {
        disposed = true;
        if (disposing)
        {
          GC.SuppressFinalize(this);
        }
      }
    }

    public void Dispose()
    {
      Dispose(true);
    }

    ~ThreadTimer()
    {
      Dispose(false);
    }

    #endregion IDisposable Members

  }
}
