/*
 * A named group of answers that refers to its members by answer code, not by answer objects.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class AnswerGroupViewModel
    {
        public string Title { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Holds codes only, so the answer details must be looked up elsewhere.
        /// </summary>
        public IEnumerable<string> AnswerCodes { get; set; }
        public GroupType Type { get; set; }
    }
}
