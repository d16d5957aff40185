/*
 * Shared base for rendering survey navigation buttons. Derived renderers emit button markup that
 * contains temporary style tokens. SubstituteNavigation replaces those tokens with class
 * attributes taken from the layout placeholder parameters, and wraps each block in the configured
 * tag. The class also builds onclick attributes for inline surveys and for script navigation, and
 * a short redirect notice for end links.
 */
using System;
using System.Text;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    internal abstract class NavigationRenderer
    {
        /// <summary>
        /// Form field names posted by the buttons. OK uses the same name as forward, so pressing OK
        /// posts the same field as a forward step.
        /// </summary>
        internal const string ForwardButtonName = "__fwd";
        internal const string BackButtonName = "__bck";
        internal const string FastForwardButtonName = "__fafwd";

        internal const string OkButtonName = "__fwd";
        /// <summary>
        /// Tokens written into button markup and replaced with real class attributes by
        /// SubstituteNavigation.
        /// </summary>
        protected const string TemporaryBackStyle = "__TEMP__NAVIGATION__BACK___";
        protected const string TemporaryNextStyle = "__TEMP__NAVIGATION__NEXT___";
        protected const string TemporaryOkStyle = "__TEMP__NAVIGATION__OK___";

        internal const string ForwardButtonId = "forwardbutton";
        internal const string BackButtonId = "backbutton";
        internal const string OkButtonId = "okbutton";

        internal const string ForwardButtonTabIndex = "9998";
        internal const string BackButtonTabIndex = "9999";
        internal const string OkButtonTabIndex = "9998";

        private const string DefaultNavClass = "lormenia-nav";

        /// <summary>
        /// onclick attributes filled in by GenerateInlineCallbacks. They stay null until that
        /// method runs.
        /// </summary>
        protected string OkClickAttribute;
        protected string NextClickAttribute;
        protected string BackClickAttribute;

        protected readonly Renderer _renderer;
        /// <summary>
        /// Built from the project id in the constructor and used by GetNextClick and GetBackClick.
        /// </summary>
        private readonly ScriptNavigationStrategy _scriptNavigationStrategy;

        public abstract void Render();

        internal NavigationRenderer(Renderer renderer)
        {
            _renderer = renderer;
            _scriptNavigationStrategy = new ScriptNavigationStrategy(_renderer.RequestInfo.ProjectId);
        }

        /// <summary>
        /// Parameter positions on the main definition: 0, 2 and 3 give the back, next and OK
        /// styles, 1 gives the wrapper class and 4 the wrapper tag. The back and next definitions
        /// also use 1 and 4 for their own wrappers. Each definition's Text is overwritten with the
        /// wrapped markup.
        /// </summary>
        protected void SubstituteNavigation(SurveyLayoutPlaceholderDefinition navigationDefinition,
            SurveyLayoutPlaceholderDefinition navigationBackDefinition,
            SurveyLayoutPlaceholderDefinition navigationNextDefinition,
            string navigation,
            string navigationNext,
            string navigationBack)
        {
            string backStyle = GetNavClass(navigationDefinition.GetParameter(0));
            string nextStyle = GetNavClass(navigationDefinition.GetParameter(2));
            string okStyle = GetNavClass(navigationDefinition.GetParameter(3));
            string backStyleNext = GetNavClass(navigationBackDefinition.GetParameter(0));
            string nextStyleNext = GetNavClass(navigationNextDefinition.GetParameter(0));
            string okStyleNext = GetNavClass(navigationNextDefinition.GetParameter(2));
            string cancelStyleNext = GetNavClass(navigationNextDefinition.GetParameter(3));

            navigation = navigation.Replace(TemporaryBackStyle, backStyle);
            navigation = navigation.Replace(TemporaryNextStyle, nextStyle);
            navigation = navigation.Replace(TemporaryOkStyle, okStyle);

            string tagName = navigationDefinition.GetParameter(4);
            string styleName = navigationDefinition.GetParameter(1);

            // Accessible rendering puts lormenia-centernav in front of any configured class and
            // adds a clearing div after the buttons.
            if (_renderer.RequestInfo.UseAccessibleRendering)
            {
                styleName = string.IsNullOrEmpty(styleName) ? "lormenia-centernav" : "lormenia-centernav " + styleName;
            }

            navigationDefinition.Text = "<" + Renderer.ToTagNameString(tagName, "div") + Renderer.GetStyleClass(styleName) + ">"
                                        + navigation + (_renderer.RequestInfo.UseAccessibleRendering ? "<div class=\"clear_b\"></div>" : string.Empty)
                                        + "</" + Renderer.ToTagNameString(tagName, "div") + ">";

            // The back block replaces only the back token, using parameter 0 of the back
            // definition.
            navigationBack = navigationBack.Replace(TemporaryBackStyle, backStyleNext);
            tagName = navigationBackDefinition.GetParameter(4);

            navigationBackDefinition.Text = "<" + Renderer.ToTagNameString(tagName, "div") + Renderer.GetStyleClass(navigationBackDefinition.GetParameter(1)) + ">" + navigationBack + "</" + Renderer.ToTagNameString(tagName, "div") + ">";

            tagName = navigationNextDefinition.GetParameter(4);
            // In the next block the three tokens map to parameters 0, 2 and 3 of the next
            // definition.
            navigationNext = navigationNext.Replace(TemporaryBackStyle, nextStyleNext);
            navigationNext = navigationNext.Replace(TemporaryNextStyle, okStyleNext);
            navigationNext = navigationNext.Replace(TemporaryOkStyle, cancelStyleNext);

            navigationNextDefinition.Text = "<" + Renderer.ToTagNameString(tagName, "div") + Renderer.GetStyleClass(navigationNextDefinition.GetParameter(1)) + ">" + navigationNext + "</" + Renderer.ToTagNameString(tagName, "div") + ">\n";
        }

        /// <summary>
        /// Always includes the default nav class; for example, "big" becomes a class attribute for
        /// "big lormenia-nav".
        /// </summary>
        private static string GetNavClass(string styleName)
        {
            // An empty or null style produces just the default class.
            if (!string.IsNullOrEmpty(styleName))
            {
                styleName += " ";
            }
            else
            {
                styleName = string.Empty;
            }

            styleName += DefaultNavClass;

            return Renderer.GetStyleClass(styleName);
        }

        /// <summary>
        /// Next and back call the client object's Next and Back methods. The OK action depends on
        /// the kernel state: ending states call End and then, if a panel return URL is set,
        /// navigate there. A rejected interview calls ReStart, and every other state behaves like
        /// Next.
        /// </summary>
        protected void GenerateInlineCallbacks()
        {
            NextClickAttribute = " onclick=\"" + _renderer.InlineSurveyClientObjectId + ".Next(event);\" ";
            BackClickAttribute = " onclick=\"" + _renderer.InlineSurveyClientObjectId + ".Back(event);\" ";
            string link = _renderer.Kernel.Respondent.PanelPageReturnUrl;

            switch (_renderer.Kernel.State)
            {
                case States.IN_SERVICE:
                case States.INTERNAL_ERROR:
                case States.TERMINATED:
                case States.COMPLETED:
                case States.EXIT:
                case States.INTERVIEW_END:
                    // The return URL is escaped so it can sit inside a single-quoted script string
                    // within the double-quoted attribute.
                    OkClickAttribute = " onclick=\"" + _renderer.InlineSurveyClientObjectId + ".End(event);"
                        + (string.IsNullOrEmpty(link) ? string.Empty : "location.href='" + EncodeScriptString(link) + "'") + "\" ";
                    break;
                case States.REJECTED:
                    OkClickAttribute = " onclick=\"" + _renderer.InlineSurveyClientObjectId + ".ReStart(event);\" ";
                    break;
                default:
                    OkClickAttribute = " onclick=\"" + _renderer.InlineSurveyClientObjectId + ".Next(event);\" ";
                    break;
            }
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted script string within an HTML attribute.
        /// </summary>
        private static string EncodeScriptString(string value)
        {
            var sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if ((c < 128 && char.IsLetterOrDigit(c)) || "/:.-_?=%~#+,;".IndexOf(c) >= 0)
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                }
            }

            return sb.ToString();
        }

        protected string GetNextClick()
        {
            return GetOnClickAttribute(_scriptNavigationStrategy.GetNextScript());
        }

        protected string GetBackClick()
        {
            return GetOnClickAttribute(_scriptNavigationStrategy.GetBackScript());
        }

        private string GetOnClickAttribute(string script)
        {
            return $" onclick=\"{script}\"";
        }

        protected string GetRedirectWarningText()
        {
            return GetRedirectWarningText(_renderer.Kernel.SurveyInfo.EndLink.get(_renderer.Kernel.Respondent.LanguageId));
        }

        /// <summary>
        /// Returns an empty string when the config setting is off, the link is empty, or the link
        /// is not an absolute URI. Otherwise it shows the host plus path and query, HTML-encoded,
        /// without scheme or port. For example, a link with host h and path and query /end?x=1
        /// gives (Redirects to h/end?x=1).
        /// </summary>
        public static string GetRedirectWarningText(string link)
        {
            if (!LormeniaCfgSettings.DisplayEndLinkRedirectInformation || string.IsNullOrEmpty(link))
            {
                return string.Empty;
            }

            if (!Uri.TryCreate(link, UriKind.Absolute, out Uri url))
            {
                return string.Empty;
            }

            return $"(Redirects to {HttpUtil.HtmlEncode(url.Host + url.PathAndQuery)})";
        }
    }
}
