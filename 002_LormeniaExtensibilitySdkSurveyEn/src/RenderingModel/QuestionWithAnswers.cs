/*
 * Abstract question carrying an Answers list, image settings and trigger targets. The list starts
 * empty on a new object, and KnownType lets DataContractSerializer handle HeaderAnswer objects
 * where a base type is declared.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    [KnownType(typeof(HeaderAnswer))]
    public abstract class QuestionWithAnswers : Question, ITriggerQuestion
    {
        private List<Answer> answers = new List<Answer>();

        [DataMember]
        public List<Answer> Answers
        {
            get { return answers; }
            set { answers = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool UseImagesInAnswers { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public AnswerImagesSettings AnswerImagesSettings { get; set; }

        /// <summary>
        /// Left out when null; because the declared type is an interface, any sequence of strings
        /// can be assigned.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public IEnumerable<string> TriggerTargets { get; set; }
    }
}
