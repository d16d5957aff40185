/*
 * Describes one node of a hierarchy tree for data-contract serialization; each node holds its
 * child nodes in Elements, so a whole tree nests recursively.
 */
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine
{
    [DataContract(Namespace = "")]
    public class HierarchyElement
    {
        [DataMember(Order = 1)]
        public string Key { get; set; }

        [DataMember(Order = 2)]
        public string Value { get; set; }

        [DataMember(Order = 3)]
        public bool IsContainer { get; set; }

        [DataMember(Order = 4)]
        public int TableId { get; set; }

        [DataMember(Order = 5)]
        public bool IsSelectable { get; set; }

        [DataMember(Order = 6)]
        public string Caption { get; set; }

        [DataMember(Order = 7)]
        public bool HasChildren { get; set; }

        /// <summary>
        /// This member does not set EmitDefaultValue=false, so a null Elements is still written, as
        /// a nil element, instead of being left out.
        /// </summary>
        [DataMember(Order = 8, IsRequired = false)]
        public System.Collections.Generic.IEnumerable<HierarchyElement> Elements { get; set; }
    }
}
