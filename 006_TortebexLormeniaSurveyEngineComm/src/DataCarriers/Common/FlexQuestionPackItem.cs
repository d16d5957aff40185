/*
 * Serializable settings record for one flex question pack item, holding its container question and
 * child question ids.
 */
using System;
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    [Serializable]
    public class FlexQuestionPackItem
    {
        public FlexQuestionPackItem()
        {
            // Starts with an empty list so ids can be added at once, though the setter can still
            // replace it with null.
            ContainerChildQuestionIds = new List<String>();
        }

        public String Id { get; set; }
        public bool ShowDownloadLink { get; set; }
        public FallbackStrategy Fallback { get; set; }
        public String ContainerQuestionId { get; set; }
        public List<String> ContainerChildQuestionIds { get; set; }
    }
}
