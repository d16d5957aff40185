/*
 * Builds query-string parameter dictionaries for survey links. GetQueryParameters describes a jump
 * to a question or a call block, with optional user parameters and digital feedback context.
 * GetContinueLinkQueryParameters writes the respondent's current position into a continue link:
 * state, language, call stack, skip, loop and navigation stacks, test keys, and rendering and
 * progress settings. Apart from __state and l, a key appears only when its source value is
 * present, so absent values add nothing to the link.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.Core.Common.SurveyEngine;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public static class QueryParametersHelper
    {
        /// <summary>
        /// An empty or null id adds no jump key at all. For a call block the id goes to
        /// __gotoCallBlock unchanged and loopQual is ignored; otherwise __goto carries the id plus
        /// its loop qualifiers.
        /// </summary>
        public static Dictionary<string, string> GetQueryParameters(string id, bool isCallBlock, ArrayList loopQual, string userParameters, string digitalFeedbackContext = null)
        {
            Dictionary<string, string> queryParameters = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(id))
            {
                if (isCallBlock)
                {
                    queryParameters["__gotoCallBlock"] = id;
                }
                else
                {
                    queryParameters["__goto"] = GotoString(id, loopQual);
                }
            }

            if (!string.IsNullOrEmpty(userParameters))
            {
                queryParameters["__userparams"] = userParameters;
            }

            if (!String.IsNullOrEmpty(digitalFeedbackContext))
            {
                queryParameters["__digital_feedback_ctx"] = digitalFeedbackContext;
            }

            return queryParameters;
        }

        /// <summary>
        /// Appends each loop qualifier after a comma. For example, id q1 with loopQual [a, b] gives
        /// q1,a,b, and a null loopQual leaves q1 unchanged.
        /// </summary>
        private static string GotoString(string id, ArrayList loopQual)
        {
            string gotoString = id;

            if (loopQual != null)
            {
                // Cast<string> throws InvalidCastException if any element of the ArrayList is not
                // a string.
                gotoString = loopQual.Cast<string>().Aggregate(gotoString, (current, loop) => current + ("," + loop));
            }

            return gotoString;
        }

        /// <summary>
        /// respondentState is dereferenced right away, so it must not be null. Each key is added at
        /// most once, so the Add calls cannot collide.
        /// </summary>
        public static Dictionary<string, string> GetContinueLinkQueryParameters(SurveyExecutionMode surveyExecutionMode, bool useStateBag, int language, RespondentState respondentState,
                                                                                bool isQuickTest, string externalQuickTestKey, string externalTestKey, ContinueLinkParameters continueLinkParameters)
        {
            Dictionary<string, string> queryParameters = new Dictionary<string, string>
                {
                    { "__state", respondentState.State.ToString(CultureInfo.InvariantCulture) },
                    { "l", language.ToString(CultureInfo.InvariantCulture) },
                };

            if (!string.IsNullOrEmpty(respondentState.ProcedureCallStack))
            {
                queryParameters.Add("__callblockstate", respondentState.ProcedureCallStack);
            }


            // Unlike the other stack values, an empty skip stack is still sent, because only null
            // is excluded. The skip stack is sent only when the state bag is enabled and the
            // execution mode supports it.
            if (respondentState.SkipStateStack != null && useStateBag && StateBagHelper.IsStateBagSupportedInExecutionMode(surveyExecutionMode))
            {
                queryParameters.Add("__skipstate", respondentState.SkipStateStack);
            }

            if (!string.IsNullOrEmpty(respondentState.LoopState))
            {
                // Equals signs in the loop state become commas, so L1=2 is sent as L1,2.
                queryParameters.Add("__loop", respondentState.LoopState.Replace('=', ','));
            }

            if (!string.IsNullOrEmpty(respondentState.NavigationState))
            {
                queryParameters.Add("__navigationButtonStack", respondentState.NavigationState);
            }

            if (isQuickTest)
            {
                queryParameters.Add("__inmemorytest", "1");
            }

            if (!string.IsNullOrEmpty(externalQuickTestKey))
            {
                queryParameters.Add("__qtkey", externalQuickTestKey);
            }

            if (!string.IsNullOrEmpty(externalTestKey))
            {
                queryParameters.Add("__etk", externalTestKey);
            }

            if (continueLinkParameters != null)
            {
                if (continueLinkParameters.CurrentRenderingMode.HasValue)
                {
                    // Both rendering modes are sent as the enum's integer value, not its name.
                    queryParameters.Add("__rm", ((int)continueLinkParameters.CurrentRenderingMode.Value).ToString(CultureInfo.InvariantCulture));
                }

                if (continueLinkParameters.PreviousRenderingMode.HasValue)
                {
                    queryParameters.Add("__fdr", ((int)continueLinkParameters.PreviousRenderingMode.Value).ToString(CultureInfo.InvariantCulture));
                }

                if (!string.IsNullOrEmpty(continueLinkParameters.CurrentDefaultTheme))
                {
                    queryParameters.Add("__theme", continueLinkParameters.CurrentDefaultTheme);
                }

                if (!String.IsNullOrEmpty(continueLinkParameters.PrevPageProgress))
                {
                    queryParameters.Add("__prevPageProgress", continueLinkParameters.PrevPageProgress);
                }

                if (!String.IsNullOrEmpty(continueLinkParameters.LoopProgress))
                {
                    queryParameters.Add("__loopProgress", continueLinkParameters.LoopProgress);
                }

                if (!String.IsNullOrEmpty(continueLinkParameters.ProgressFractionStack))
                {
                    queryParameters.Add("__progressfraction", continueLinkParameters.ProgressFractionStack);
                }

                // Only backward navigation is marked, with __bck=1. Forward links omit the key
                // entirely.
                if (!continueLinkParameters.Forward)
                {
                    queryParameters.Add("__bck", "1");
                }

            }

            return queryParameters;
        }

    }
}
