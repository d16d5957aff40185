/*
 * Describes a question answered by choosing a node from the hierarchy named by HierarchyId, with
 * the chosen value in Value under the form Key. The optional search URL, texts and trigger targets
 * are left out when null. Key, HierarchyId, ForceLowestLevel and LanguageId are always written.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class HierarchyQuestion : Question, IKey, IKeyValue, IApiSearchNode, ITriggerQuestion
    {
        [DataMember(Order = 6)]
        public string Key { get; set; }

        [DataMember(Order = 7, IsRequired = false, EmitDefaultValue = false)]
        public string Value { get; set; }

        [DataMember(Order = 8)]
        public int HierarchyId { get; set; }

        [DataMember(Order = 9)]
        public bool ForceLowestLevel { get; set; }

        [DataMember(Order = 10, IsRequired = false, EmitDefaultValue = false)]
        public Uri SearchUrl { get; set; }

        [DataMember(Order = 11, IsRequired = false, EmitDefaultValue = false)]
        public string OptionalText { get; set; }

        /// <summary>
        /// Shares Order 11 with OptionalText; members with equal order are written by name, so
        /// OptionalText comes before SelectText.
        /// </summary>
        [DataMember(Order = 11, IsRequired = false, EmitDefaultValue = false)]
        public string SelectText { get; set; }

        [DataMember(Order = 12, IsRequired = false, EmitDefaultValue = false)]
        public IEnumerable<string> TriggerTargets { get; set; }

        [DataMember(Order = 13, IsRequired = false)]
        public int LanguageId { get; set; }
    }
}
