/*
 * Holds a grid whose cells are full questions, kept in Questions; form population walks each
 * nested question in turn.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class Grid3DQuestion : QuestionWithAnswers
    {
        private List<Question> questions = new List<Question>();

        [DataMember]
        public List<Question> Questions
        {
            get { return questions; }
            set { questions = value; }
        }
    }
}
