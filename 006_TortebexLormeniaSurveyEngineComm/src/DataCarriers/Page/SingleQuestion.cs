/*
 * Single-choice child question of a 3D grid that stores one string value and can copy its answers
 * from the parent grid.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
    public class SingleQuestion : Grid3dChildQuestion, IQuestionWithValue
    {
        private string val;

        public SingleQuestion(string questionId) : base(questionId)
        {
        }

        public string Value
        {
            get { return val; }
            set
            {
                // Raises Changed on every assignment, even when the new value equals the old one.
                val = value;
                OnChanged();
            }
        }

        protected override void InitAnswers()
        {
            // Marks itself initialized before copying, so a later call returns at once even if
            // nothing was copied.
            if (AreAnswersInitialized)
            {
                return;
            }
            else
            {
                AreAnswersInitialized = true;
            }

            // Copies only when a parent exists, this question has no answers yet and the parent
            // has some. Each copy keeps the precode, the declarator id and both proportions.
            if (Parent3dGridQuestion != null && base.Answers.Length == 0 && Parent3dGridQuestion.Answers.Length != 0)
            {
                foreach (Answer answer in Parent3dGridQuestion.Answers)
                {
                    Answer q_answer = new Answer(answer.AnswerPrecode, answer.DeclaratorId);
                    q_answer.RdgMultiProportion = answer.RdgMultiProportion;
                    q_answer.RdgSingleProportion = answer.RdgSingleProportion;
                    AddAnswer(q_answer);
                }
            }
        }
    }
}
