/*
 * Serializable model of one survey page: its titles, culture and text direction, progress, errors,
 * Questions, Navigation and SystemFields, written in Order 1 to 9 under the empty namespace.
 * Members marked EmitDefaultValue = false disappear from the output at their default value, so a
 * Progress of 0 or a left-to-right page writes no element for it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class Page
    {
        [DataMember(Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public string SurveyTitle { get; set; }

        [DataMember(Order = 2, IsRequired = false, EmitDefaultValue = false)]
        public string PageTitle { get; set; }

        [DataMember(Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public string Culture { get; set; }

        [DataMember(Order = 4, IsRequired = false, EmitDefaultValue = false)]
        public bool IsRightToLeftLanguage { get; set; }

        [DataMember(Order = 5, IsRequired = false, EmitDefaultValue = false)]
        public int Progress { get; set; }

        [DataMember(Order = 6, IsRequired = false, EmitDefaultValue = false)]
        public List<QuestionError> Errors { get; set; }

        /// <summary>
        /// A new Page starts with an empty list; DataContractSerializer skips field initializers
        /// when it reads, so the list of a Page that was read comes from the data alone.
        /// </summary>
        private List<Question> questions = new List<Question>();

        [DataMember(Order = 7)]
        public List<Question> Questions
        {
            get { return questions; }
            set { questions = value; }
        }

        [DataMember(Order = 8, IsRequired = false, EmitDefaultValue = false)]
        public Navigation Navigation { get; set; }

        private List<SystemField> systemFields = new List<SystemField>();

        [DataMember(Order = 9)]
        public List<SystemField> SystemFields
        {
            get { return systemFields; }
            set { systemFields = value; }
        }
    }
}
