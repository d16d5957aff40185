/*
 * Pairs a question id with a script string. The constructor sets both values, and both stay
 * settable afterwards.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper
{
    public class QuestionStartupScript
    {
        public QuestionStartupScript(string questionId, string script)
        {
            QuestionId = questionId;
            Script = script;
        }

        public string QuestionId { get; set; }
        public string Script { get; set; }
    }
}
