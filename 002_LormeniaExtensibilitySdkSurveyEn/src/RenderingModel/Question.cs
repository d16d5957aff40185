/*
 * Serializable base for every question on a Page: id, type, texts, category, flags, errors and
 * validations, in Order 1 to 10. QuestionId and QuestionType are always written; the other members
 * are left out when null or false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class Question
    {
        [DataMember(Order = 1)]
        public string QuestionId { get; set; }

        /// <summary>
        /// Written even for Info, whose value is 0, because EmitDefaultValue stays true here.
        /// </summary>
        [DataMember(Order = 2)]
        public QuestionType QuestionType { get; set; }

        [DataMember(Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public string Title { get; set; }

        [DataMember(Order = 4, IsRequired = false, EmitDefaultValue = false)]
        public string Text { get; set; }

        [DataMember(Order = 5, IsRequired = false, EmitDefaultValue = false)]
        public string Instructions { get; set; }

        [DataMember(Order = 6, IsRequired = false, EmitDefaultValue = false)]
        public string Category { get; set; }

        [DataMember(Order = 7, IsRequired = false, EmitDefaultValue = false)]
        public bool Required { get; set; }

        [DataMember(Order = 8, IsRequired = false, EmitDefaultValue = false)]
        public bool ReadOnly { get; set; }

        [DataMember(Order = 9, IsRequired = false, EmitDefaultValue = false)]
        public List<QuestionError> Errors { get; set; }

        /// <summary>
        /// Each entry pairs a ValidationRule with an optional message.
        /// </summary>
        [DataMember(Order = 10, IsRequired = false, EmitDefaultValue = false)]
        public List<Validation> Validations { get; set; }
    }
}
