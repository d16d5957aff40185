/*
 * Settable carrier for a respondent's numeric state and its loop, procedure call, skip and
 * navigation state strings.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public class RespondentState
    {
        public int State { get; set; }
        public string LoopState { get; set; }
        public string ProcedureCallStack { get; set; }
        public string SkipStateStack { get; set; }
        public string NavigationState { get; set; }
    }
}
