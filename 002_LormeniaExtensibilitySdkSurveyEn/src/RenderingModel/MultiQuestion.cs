/*
 * Describes a multiple-choice question with optional length and selection-count settings and a
 * CaptureOrder flag.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class MultiQuestion : QuestionWithAnswers, IMaxLength, IMultiItemsSelected
    {
        /// <summary>
        /// The settings are nullable, so null means unset and is left out of output, while a set
        /// value of 0 is still written.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? MaxLength { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? MultiItemsSelectedEqual { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? MultiItemsSelectedMin { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? MultiItemsSelectedMax { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool CaptureOrder { get; set; }
    }
}
