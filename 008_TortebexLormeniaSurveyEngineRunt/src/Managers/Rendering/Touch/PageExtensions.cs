/*
 * Extension methods on a survey Page that decide auto-submit and which questions are shown, and
 * write HTML fragments into an IndentedTextWriter: progress, the continue link, top and bottom
 * navigation, hidden system fields, and a custom header and footer. Every render method raises the
 * writer's indent around its outer element and lowers it by the same amount, so the caller's
 * indentation stays balanced. The two navigation renderers share AlwaysEnableBack and change the
 * page's navigation objects while rendering: Back.Enabled may be set to true, and the bottom
 * renderer also rewrites empty or placeholder button labels.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Grid3D;
using Tortebex.Lormenia.SurveyEngine.Runtime.Services;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch
{
    public static class PageExtensions
    {
        /// <summary>
        /// True only when the layout asks for automatic advance and no question on the page has
        /// trigger targets, so a single triggering question blocks auto-submit.
        /// </summary>
        public static bool AutoSubmit(this Page page, MobileLayoutSettings settings)
        {
            return settings.AutoNext && !HasTriggers(page);
        }

        /// <summary>
        /// A question counts only if it implements ITriggerQuestion and its TriggerTargets is
        /// non-null with at least one entry; the null-conditional cast skips every other question.
        /// </summary>
        public static bool HasTriggers(this Page page)
        {
            return page.Questions.Any(q =>
            {
                var triggerTargets = (q as ITriggerQuestion)?.TriggerTargets;

                return (triggerTargets != null && triggerTargets.Any());
            });
        }

        /// <summary>
        /// Returns a new list that leaves out Hidden and Placeholder questions and any question
        /// implementing IGrid3DComponent, whatever its question type.
        /// </summary>
        public static System.Collections.Generic.List<Question> VisibleQuestions(this Page page)
        {
            return page.Questions.FindAll(q => q.QuestionType != QuestionType.Hidden && !(q is IGrid3DComponent) && !(q.QuestionType == QuestionType.Placeholder));
        }

        public static void RenderProgress(this Page page, IndentedTextWriter w, string className)
        {
            // A progress of zero writes nothing; for 45 it writes a span reading 45% and an inner
            // div styled width:45%.
            if (page.Progress == 0)
                return;

            w.Indent++;
            w.WriteLine("<div class=\"survey-progress {0}\">", className);
            w.Indent++;

            w.WriteLine("<span>{0}%</span>", page.Progress);
            w.WriteLine("<div style=\"width:{0}%;\"></div>", page.Progress);

            w.Indent--;
            w.WriteLine("</div>");
            w.Indent--;

        }

        public static void RenderCLink(this Page page, IndentedTextWriter w, int index)
        {
            // Written only when a continue link exists and the index is 0; any other index writes
            // nothing.
            if (page.Navigation.ContinueLink != null && index == 0)
            {
                w.Indent++;
                w.WriteLine("<div class=\"navigation\">");
                w.Indent++;

                // Text is HTML-encoded; the link is escaped as a script string and then HTML-encoded.
                w.WriteLine("<a class=\"navigation-clink\" onclick=\"survey.clink(event, '{1}')\">{0}</a>", System.Net.WebUtility.HtmlEncode(page.Navigation.ContinueLink.Text), System.Net.WebUtility.HtmlEncode(EscapeScriptString(page.Navigation.ContinueLink.Link)));

                w.Indent--;
                w.WriteLine("</div>");
                w.Indent--;
            }
        }

        public static void RenderTopNavigation(this Page page, IndentedTextWriter w, int currentQuestionIndex, TouchRenderingContext context)
        {
            // Enabling Back here persists on the page object, so a later RenderBottomNavigation
            // call for the same page also sees it enabled.
            if (page.Navigation.Back != null && AlwaysEnableBack(currentQuestionIndex, context))
            {
                page.Navigation.Back.Enabled = true;
                
            }

            // A configured logo URL alone opens the wrapper div, so the div can be written with no
            // buttons inside.
            bool showBackNext = (page.Navigation.Back != null && page.Navigation.Back.Enabled) || 
                (page.Navigation.Forward != null && page.Navigation.Forward.Enabled) ||
                !string.IsNullOrEmpty(context.LayoutSettings.TouchLogoUrl);

            if (showBackNext)
            {
                w.Indent++;
                w.WriteLine("<div class=\"top-nav{0}\">", (context.LayoutSettings.TopBarFixed ? " fixed-top-bar" : string.Empty));
                w.Indent++;
            }

            // Buttons are suppressed when a continue link exists, except on a non-callback render
            // past the first question; e.g. a continue link at index 0 writes no buttons here and
            // leaves that slot to RenderCLink.
            if (page.Navigation.ContinueLink == null || (context.IsDynamicCallback == false && currentQuestionIndex != 0))
            {
                if (page.Navigation.Back != null && page.Navigation.Back.Enabled)
                {
                    w.WriteLine("<a class=\"top-back\" data-navigation=\"{0}\"><span>&nbsp;</span></a>", page.Navigation.Back.Key);
                }                

                if (page.Navigation.Forward != null && page.Navigation.Forward.Enabled)
                {
                    w.WriteLine("<a class=\"top-next\" data-navigation=\"{0}\"><span>&nbsp;</span></a>", page.Navigation.Forward.Key);
                }               
            }

            if (showBackNext)
            {
                w.Indent--;
                w.WriteLine("</div>");
                w.Indent--;
            }
        }

        /// <summary>
        /// Escapes a value for a single-quoted JavaScript string; null gives an empty string.
        /// </summary>
        private static string EscapeScriptString(string value)
        {
            if (value == null)
                return string.Empty;

            // Backslashes are doubled first so the backslashes added by later replacements are not
            // doubled again; e.g. a'b becomes a\'b. U+2028 and U+2029 are escaped because they end
            // a string literal in older JavaScript.
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n")
                .Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029");
        }

        /// <summary>
        /// True only for one question per page with either a dynamic callback or an index above 0;
        /// e.g. index 2 without a callback gives true, while index 0 without a callback gives false
        /// and leaves Enabled as it was.
        /// </summary>
        private static bool AlwaysEnableBack(int currentQuestionIndex, TouchRenderingContext context)
        {
            return !context.MultipleQuestionsPerPage && (context.IsDynamicCallback || (currentQuestionIndex > 0));
        }

        public static void RenderBottomNavigation(this Page page, IndentedTextWriter w, int currentQuestionIndex, TouchRenderingContext context)
        {
            var back = page.Navigation.Back;

            if (back != null && AlwaysEnableBack(currentQuestionIndex, context))
            {
                back.Enabled = true;
            }

			w.Indent++;
            w.WriteLine("<div class=\"navigation bottom-navigation\">");
            w.Indent++;

            if (back != null && back.Enabled)
            {
                // An empty label or this exact placeholder text is replaced on the Back object
                // itself, so the new label stays for later renders.
                if ((back.Value == "  &lt;&lt;  ") || (String.IsNullOrEmpty(back.Value)))
                    back.Value = "Previous question";

                w.WriteLine("<a class=\"navigation-back\" data-navigation=\"{1}\">{0}</a>", back.Value, back.Key);
            }

            if (page.Navigation.Forward != null && page.Navigation.Forward.Enabled)
            {
                if ((page.Navigation.Forward.Value == "  &gt;&gt;  ") || (String.IsNullOrEmpty(page.Navigation.Forward.Value)))
                    page.Navigation.Forward.Value = "Next question";

                w.WriteLine("<a class=\"navigation-next\" data-navigation=\"{1}\">{0}</a>", page.Navigation.Forward.Value, page.Navigation.Forward.Key);
            }

            if (page.Navigation.Ok != null && page.Navigation.Ok.Enabled)
            {
                w.WriteLine("<a class=\"navigation-ok\" data-navigation=\"{1}\">{0}</a>", page.Navigation.Ok.Value, page.Navigation.Ok.Key);
            }

            w.Indent--;
            w.WriteLine("</div>");
            w.Indent--;
        }

        public static void RenderSystemFields(this Page page, IndentedTextWriter w, string projectId)
        {
            // With no SystemFields nothing is written, not even the project id input.
            if (page.SystemFields != null)
            {
				w.Indent++;
				w.WriteLine("<div>");
				w.Indent++;

				// Each field becomes a hidden input whose name and id are both the field key, so
				// the form posts the value back under that key.
				page.SystemFields.ForEach(field => w.WriteLine("<input type=\"hidden\" name=\"" + field.Key + "\"  id=\"" + field.Key + "\" value=\"" +
					HttpUtil.HtmlAttributeEncode(field.Value) + "\" />"));
                w.WriteLine("<input type=\"hidden\" name=\"__ProjectId__\"  id=\"__ProjectId__\" value=\"" + projectId + "\" />");

				w.Indent--;
				w.WriteLine("</div>");
				w.Indent--;
			}
		}

		public static void RenderCustomHeader(this Page page, IndentedTextWriter w, ILayoutSettingsContainer layoutSettingsContainer)
		{
			if (layoutSettingsContainer.LayoutSettings.CustomHeaderEnabled)
			{
				// The header text passes through SecurityServices.StripXSS before output; Write
				// rather than WriteLine leaves no line break after the div.
				var content = SecurityServices.StripXSS(layoutSettingsContainer.LayoutSettings.CustomHeader.ToString(), true);
				w.Indent++;
				w.Write("<div class=\"custom-header\">{0}</div>", content);
				w.Indent--;
			}
		}

		public static void RenderCustomFooter(this Page page, IndentedTextWriter w, ILayoutSettingsContainer layoutSettingsContainer)
		{
			if (layoutSettingsContainer.LayoutSettings.CustomFooterEnabled)
			{
				// Same flow as the header, using the footer setting and class.
				var content = SecurityServices.StripXSS(layoutSettingsContainer.LayoutSettings.CustomFooter.ToString(), true);
				w.Indent++;
				w.Write("<div class=\"custom-footer\">{0}</div>", content);
				w.Indent--;
			}
		}
	}
}
