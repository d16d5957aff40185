/*
 * Timer helpers that return fixed values: the thread handle is IntPtr.Zero and the tick count is
 * 0. GetThreadTimes leaves its ref arguments untouched, and QueryPerformanceCounter yields a newly
 * constructed FileTime.
 */
using System;

namespace Tortebex.Lormenia.Core.Common.SurveyEngine
{
    /// <summary>
    /// Helper methods for timer
    /// </summary>
    public class SafeNativeMethods
    {
        public static IntPtr GetCurrentThread()
        {
            return IntPtr.Zero;
        }

        public static void GetThreadTimes(IntPtr threadHandle, ref FileTime creationTime, ref FileTime exitTime, ref FileTime kernelTime, ref FileTime userTime) { }

        public static Int32 GetTickCount() { return 0; }

        public static void QueryPerformanceCounter(out FileTime performanceCount) { performanceCount = new FileTime(); }
    }
}
