/*
 * Serializable key-value entry of Page.SystemFields; Key is always written, and Value is left out
 * when null.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class SystemField
    {
        [DataMember(Order = 1)]
        public string Key { get; set; }

        [DataMember(Order = 2, IsRequired = false, EmitDefaultValue = false)]
        public string Value { get; set; }
    }
}
