/*
 * Carries the outcome of a scheduling request: the result type and, on failure, the offending
 * value as text plus a label naming the operation. The shorter constructors fill the missing
 * strings with "", so those constructors never produce nulls.
 */
namespace CoreLibrary.App
{
    public struct ScheduleSurveyAlarmResult
    {
        public ScheduleSurveyAlarmResultType ResultType { get; set; }
        /// <summary>
        /// Set to the rejected minute, hour, weekday or day of month by BaseSurveyAlarmManager's
        /// validators.
        /// </summary>
        public string InvalidValue { get; set; }
        public string FunctionName { get; set; }

        public ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType resultType)
        {
            ResultType = resultType;
            InvalidValue = "";
            FunctionName = "";
        }

        public ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType resultType, string functionName)
        {
            ResultType = resultType;
            InvalidValue = "";
            FunctionName = functionName;
        }

        public ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType resultType, string invalidValue, string functionName)
        {
            ResultType = resultType;
            InvalidValue = invalidValue;
            FunctionName = functionName;
        }
    }
}
