/*
 * Renders the opening and closing markup of an answer group, picking the collapsible templates
 * when the group type is Collapsible and the plain ones otherwise. Start and end make the same
 * type test, so calling both with one group yields a matching pair.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Common.Groups;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
    public class GroupHelper
    {
        /// <summary>
        /// Question "Q1" with group code "g2" gives "Q1_g2_group".
        /// </summary>
        private static string GetGroupId(string questionId, string groupCode)
        {
            return questionId + "_" + groupCode + "_group";
        }

        public static string RenderStart(QuestionWithAnswersViewModel question, AnswerGroupViewModel group)
        {
            var groupId = GetGroupId(question.QuestionId, group.Code);
            return group.Type == GroupType.Collapsible
                ? new CollapsibleAnswerGroupStartTemplate(groupId, group.Title, question.IsRtl).Render()
                : new AnswerGroupStartTemplate(groupId, group.Title, question.IsRtl).Render();
        }

        public static string RenderEnd(AnswerGroupViewModel group)
        {
            return RenderEnd(group, Enumerable.Empty<string>());
        }

        /// <summary>
        /// Only the collapsible end template receives shortInfo; the plain branch drops it, and the
        /// one-argument overload passes an empty sequence.
        /// </summary>
        public static string RenderEnd(AnswerGroupViewModel group, IEnumerable<string> shortInfo)
        {
            return group.Type == GroupType.Collapsible
                ? new CollapsibleAnswerGroupEndTemplate(shortInfo).Render()
                : new AnswerGroupEndTemplate().Render();
        }
    }
}
