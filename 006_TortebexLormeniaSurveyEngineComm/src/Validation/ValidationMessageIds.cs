/*
 * Holds fixed string identifiers as public constants in a static class with no state or methods,
 * so callers can use a member name instead of repeating the literal. The constants form a
 * single-field group, a group for counts of selected items, a group for sums, and a set of
 * standalone checks.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Validation
{
    public static class ValidationMessageIds
    {
        /// <summary>
        /// These six identifiers share the "_11" suffix.
        /// </summary>
        public const string Required = "WI_REQUIRED_11";
        public const string OpenRequired = "WI_OPEN_REQUIRED_11";
        public const string PrecisionError = "WI_PRECISION_ERROR_11";
        public const string ScaleError = "WI_SCALE_ERROR_11";
        public const string RangeError = "WI_RANGE_ERROR_11";
        public const string MaxLengthError = "WI_TOO_LONG_11";

        /// <summary>
        /// Equal, Min and Max each have a companion ending in "_1". MinMax has none.
        /// </summary>
        public const string MultiItemsSelectedEqual = "WI_CTRL_ITEMS_SELECTED_EQUAL";
        public const string MultiItemsSelectedEqualOne = "WI_CTRL_ITEMS_SELECTED_EQUAL_1";
        public const string MultiItemsSelectedMinMax = "WI_CTRL_ITEMS_SELECTED_MINMAX";
        public const string MultiItemsSelectedMinOne = "WI_CTRL_ITEMS_SELECTED_MIN_1";
        public const string MultiItemsSelectedMin = "WI_CTRL_ITEMS_SELECTED_MIN";
        public const string MultiItemsSelectedMaxOne = "WI_CTRL_ITEMS_SELECTED_MAX_1";
        public const string MultiItemsSelectedMax = "WI_CTRL_ITEMS_SELECTED_MAX";

        /// <summary>
        /// The sum identifiers follow the selection-count set (equal, min-max, min, max) but have
        /// no "_1" companions.
        /// </summary>
        public const string MultiItemsSumEqual = "WI_CTRL_SUM_EQUAL";
        public const string MultiItemsSumMinMax = "WI_CTRL_SUM_MINMAX";
        public const string MultiItemsSumMin = "WI_CTRL_SUM_MIN";
        public const string MultiItemsSumMax = "WI_CTRL_SUM_MAX";
        public const string Consecutive = "WI_CONSECUTIVE";
        /// <summary>
        /// Numeric and Date also carry the "_11" suffix. Consecutive, EmailOpen and OtherRequired
        /// do not.
        /// </summary>
        public const string Numeric = "WI_NUMERIC_ERROR_11";
        public const string Date = "WI_DATE_ERROR_11";
        public const string EmailOpen = "WI_EMAIL_OPEN_ERROR";
        public const string OtherRequired = "WI_OTHER_REQUIRED";
    }
}
