/*
 * Adds the typed answer Value, text box Rows and Cols, and optional TriggerTargets to the open
 * question base; form population writes Value under the inherited Key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class OpenQuestion : OpenQuestionBase, IKeyValue, ITriggerQuestion
    {
        [DataMember(Order = 8, IsRequired = false, EmitDefaultValue = false)]
        public string Value { get; set; }

        /// <summary>
        /// Rows and Cols are written even when 0.
        /// </summary>
        [DataMember(Order = 9, IsRequired = false)]
        public int Rows { get; set; }

        [DataMember(Order = 10, IsRequired = false)]
        public int Cols { get; set; }

        [DataMember(Order = 11, IsRequired = false, EmitDefaultValue = false)]
        public IEnumerable<string> TriggerTargets { get; set; }
    }
}
