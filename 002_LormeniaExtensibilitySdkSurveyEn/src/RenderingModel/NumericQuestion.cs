/*
 * Extends OpenQuestion with numeric precision, scale, lower and upper limits with their limit
 * types, and a slider flag.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class NumericQuestion : OpenQuestion, INumericQuestion, ISlider
    {
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? Precision { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? Scale { get; set; }

        /// <summary>
        /// Because the limits are nullable, one is left out only when unset: LowerLimit = 0 is
        /// written as 0, while null writes nothing.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public double? LowerLimit { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public LowerLimitDataType? LowerLimitType { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public double? UpperLimit { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public UpperLimitDataType? UpperLimitType { get; set; }

        /// <summary>
        /// Unlike the nullable settings, Slider is left out whenever it is false.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool Slider { get; set; }
    }
}
