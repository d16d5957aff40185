/*
 * Bundles interview progress: a nullable numeric state plus loop and call-block text.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{

    internal class InterviewState
    {
        public int? State { get; set; }
        public string LoopState { get; set; }
        public string CallBlockState { get; set; }
    }
}
