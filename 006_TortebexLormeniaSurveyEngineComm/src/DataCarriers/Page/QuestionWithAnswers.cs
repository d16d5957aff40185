/*
 * Abstract question that keeps its answers in insertion order and also indexes them by precode and
 * by declarator id. Adding an answer subscribes to its Changed event, so any change to an answer
 * raises the question's own OnChanged.
 */
using System.Collections;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{

    public abstract class QuestionWithAnswers : QuestionBase
    {

        #region Service vars
        /// <summary>
        /// The list keeps every added answer, including duplicates, while each hashtable holds only
        /// the last answer for a key.
        /// </summary>
        private ArrayList answers;
        private Hashtable answersPrecodes;
        private Hashtable answersDeclaratorIds;

        protected QuestionWithAnswers(string questionId) : base(questionId)
        {
            answersPrecodes = new Hashtable();
            answersDeclaratorIds = new Hashtable();
            answers = new ArrayList();
        }
        #endregion

        #region Properties definition

        /// <summary>
        /// Builds a new typed array on each read, so callers can change the array without touching
        /// the list.
        /// </summary>
        public virtual Answer[] Answers => (Answer[])answers.ToArray(typeof(Answer));

        #endregion

        #region Service methods

        public void AddAnswer(Answer answer)
        {
            answers.Add(answer);
            // A second answer with the same precode replaces the first one here but stays in the
            // list. Hashtable throws if the key is null.
            answersPrecodes[answer.AnswerPrecode] = answer;
            answersDeclaratorIds[answer.DeclaratorId] = answer;

            answer.Changed += answer_Changed;
        }

        private void answer_Changed(object sender, EventArgs e)
        {
            OnChanged();
        }

        public virtual Answer GetAnswerFromDeclaratorId(string declaratorId)
        {
            // Returns null for an unknown id, because Hashtable's indexer yields null for a
            // missing key.
            return (Answer)answersDeclaratorIds[declaratorId];
        }

        public virtual Answer GetAnswerFromPrecode(string precode)
        {
            return (Answer)answersPrecodes[precode];
        }

        public virtual bool ContainsAnswer(string answerPrecode)
        {
            return answersPrecodes.ContainsKey(answerPrecode);
        }

        public virtual bool ContainsDeclaratorId(string declaratorId)
        {
            return answersDeclaratorIds.ContainsKey(declaratorId);
        }
        #endregion
    }
}
