/*
 * Serializable Key, Value, Required, Rows and Cols, written in that order under the empty
 * namespace.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class OtherAnswer
    {
        [DataMember(Order = 1)]
        public string Key { get; set; }

        [DataMember(Order = 2, IsRequired = false, EmitDefaultValue = false)]
        public string Value { get; set; }

        /// <summary>
        /// False is left out, but Rows and Cols below are written even when 0, as they keep
        /// EmitDefaultValue true.
        /// </summary>
        [DataMember(Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public bool Required { get; set; }

        [DataMember(Order = 4, IsRequired = false)]
        public int Rows { get; set; }

        [DataMember(Order = 5, IsRequired = false)]
        public int Cols { get; set; }
    }
}
