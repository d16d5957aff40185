namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
    /// @Suppress("TD-XML-DOCUMENTATION")
    public sealed class ExternalSurveyState
    {
        /// <summary>
        /// Plain int constants, not an enum, so the values can be compared directly with integer
        /// state fields in scripts.
        /// </summary>
        public const int NONE = 0; // no active survey
        public const int NOT_STARTED = 1;
        public const int IN_PROGRESS = 2;
        public const int STATUS_SET = 3; // status set for the survey

        /// <summary>
        /// Private constructor added so instances of this class cannot be created.
        /// </summary>
        private ExternalSurveyState()
        {
        }
    }
}
