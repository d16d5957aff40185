/*
 * Extends OpenTextListQuestion with numeric settings: a required sum (equal, minimum, maximum),
 * precision and scale, lower and upper limits with their limit types, a slider flag, AutoSum and
 * an equals representation.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class NumericListQuestion : OpenTextListQuestion, INumericQuestion, IMultiSum, ISlider
    {
        /// <summary>
        /// Nullable settings are left out only when null, so a sum or limit of 0 is still written.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public double? MultiSumEqual { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public double? MultiSumMin { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public double? MultiSumMax { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? Precision { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? Scale { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public double? LowerLimit { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public LowerLimitDataType? LowerLimitType { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public double? UpperLimit { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public UpperLimitDataType? UpperLimitType { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool Slider { get; set; }

        /// <summary>
        /// AutoSum and EqualsRepresentation lack EmitDefaultValue=false, so false and a null string
        /// are written too, the null as a nil element.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AutoSum { get; set; }

        [DataMember(IsRequired = false)]
        public string EqualsRepresentation { get; set; }
    }
}
