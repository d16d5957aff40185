/*
 * Groups a page's navigation: an optional continue link and the Back, Forward and Ok directions.
 * Each is left out when null, and Order fixes the written sequence as ContinueLink, Back, Forward,
 * Ok.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class Navigation
    {
        [DataMember(Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public ContinueLink ContinueLink { get; set; }

        [DataMember(Order = 2, IsRequired = false, EmitDefaultValue = false)]
        public Direction Back { get; set; }

        [DataMember(Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public Direction Forward { get; set; }

        [DataMember(Order = 4, IsRequired = false, EmitDefaultValue = false)]
        public Direction Ok { get; set; }
    }
}
