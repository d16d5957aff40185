/*
 * Error type labels for logging; Crash is the only one defined.
 */
namespace CoreLibrary.App.Logging
{
    public static class LogErrorType
    {
        public const string Crash = "Crash";
    }
}
