/*
 * Describes a chart question: its form from the authoring schema, the question it charts, an
 * optional URL, a total count and label, and the data sets to plot.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Tortebex.Lormenia.Authoring.Schema;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class Chart : Question
    {
        [DataMember]
        public ChartForm Format { get; set; }

        [DataMember]
        public string ChartForQuestion { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string Url { get; set; }

        [DataMember]
        public int TotalCount { get; set; }

        [DataMember]
        public string TotalLabel { get; set; }

        /// <summary>
        /// New instances start with an empty list; DataContractSerializer creates objects without
        /// running field initializers, so after deserialization the list comes only from the data.
        /// </summary>
        private List<DataSet> dataSets = new List<DataSet>();

        [DataMember]
        public List<DataSet> DataSets
        {
            get { return dataSets; }
            set { dataSets = value; }
        }
    }
}
