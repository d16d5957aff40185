/*
 * Groups DataPoint values into one labelled chart series, with the label left out when null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class DataSet
    {
        [DataMember(Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public string Label { get; set; }

        /// <summary>
        /// Starts as an empty list for new instances, so points can be added without a null check.
        /// </summary>
        private List<DataPoint> dataPoints = new List<DataPoint>();

        [DataMember(Order = 2)]
        public List<DataPoint> DataPoints
        {
            get { return dataPoints; }
            set { dataPoints = value; }
        }
    }
}
