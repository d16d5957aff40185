using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract]
    public class SearchableMultiQuestion : MultiQuestion, IApiSearchNode
    {
        [DataMember(Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public Uri SearchUrl { get; set; }

        [DataMember(Order = 2, IsRequired = false, EmitDefaultValue = false)]
        public string OptionalText { get; set; }
    }
}
