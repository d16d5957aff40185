/*
 * Extends MultiQuestion with a search endpoint, optional text, the full list of selected answers,
 * and the paging values HasMoreHits and PageSize.
 */
using System;
using System.Collections.Generic;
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

        private List<Answer> allSelectedAnswers = new List<Answer>();

        /// <summary>
        /// Left out only when null; an empty list is still written.
        /// </summary>
        [DataMember(Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public List<Answer> AllSelectedAnswers
        {
            get { return allSelectedAnswers; }
            set { allSelectedAnswers = value; }
        }

        [DataMember(Order = 4, IsRequired = false, EmitDefaultValue = false)]
        public bool HasMoreHits { get; set; }

        [DataMember(Order = 5, IsRequired = false, EmitDefaultValue = false)]
        public int PageSize { get; set; }
    }
}
