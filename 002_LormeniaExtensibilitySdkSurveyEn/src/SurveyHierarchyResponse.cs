/*
 * Returns a hierarchy for a question: its key, API endpoint, lowest-level rule, caption, and
 * top-level HierarchyElement nodes, with children nested inside each node.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine
{
    [DataContract(Namespace = "")]
    public class SurveyHierarchyResponse
    {
        [DataMember(Order = 1)]
        public string Key { get; set; }

        [DataMember(Order = 2)]
        public Uri ApiEndpoint { get; set; }

        [DataMember(Order = 3)]
        public bool ForceLowestLevel { get; set; }

        [DataMember(Order = 4, IsRequired = false)]
        public string Caption { get; set; }

        /// <summary>
        /// Left out when null, unlike the nested Elements of each HierarchyElement.
        /// </summary>
        [DataMember(Order = 5, IsRequired = false, EmitDefaultValue = false)]
        public IEnumerable<HierarchyElement> Elements { get; set; }
    }
}
