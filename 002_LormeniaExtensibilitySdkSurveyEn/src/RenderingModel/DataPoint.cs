using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class DataPoint
    {
        [DataMember(Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public string Label { get; set; }

        /// <summary>
        /// The count constituting the number of respondents that has/has not answered a specific answer or ranking point
        /// </summary>
        [DataMember(Order = 2)]
        public int Count { get; set; }

        /// <summary>
        /// The percent constituting the percentage of respondents that has/has not answered a specific answer
        /// </summary>
        [DataMember(Order = 3)]
        public double Percent { get; set; }
    }
}
