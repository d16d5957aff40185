namespace Tortebex.Lormenia.Core.Common.SurveyEngine
{
    /// <summary>
    /// A time value in units of 100 nanoseconds, as SafeNativeMethods hands it back.
    /// </summary>
    public struct FileTime
    {
        public ulong Nanos;
    }
}
