/*
 * A MultiQuestion with Rows and Cols values and the IMultiOpenPrefixSuffix texts, which are left
 * out of the output when null.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class OpenTextListQuestion : MultiQuestion, IMultiOpenPrefixSuffix
    {
        /// <summary>
        /// Written even when 0, since EmitDefaultValue keeps its default of true; the same holds
        /// for Cols.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int Rows { get; set; }

        [DataMember(IsRequired = false)]
        public int Cols { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string InputPrefix { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string InputSuffix { get; set; }
    }
}
