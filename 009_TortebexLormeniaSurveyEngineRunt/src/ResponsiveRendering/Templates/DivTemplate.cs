/*
 * Renders one div whose class attribute holds trimmed, HTML-encoded CSS class names, followed by
 * any attributes set through SetAttibute, with the given content as its body. Attribute names pass
 * through HttpUtil.UrlEncode and values through HtmlEncode, but the content is written exactly as
 * passed, so callers supply finished markup.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class DivTemplate : TemplateBase, IHtmlTemplate
    {
        /// <summary>
        /// Keys compare case-insensitively, so setting "ID" after "id" replaces the first value
        /// instead of writing two attributes.
        /// </summary>
        private readonly Dictionary<string, string> _attributesDictionary = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

        public DivTemplate(string rawContent, params string[] cssClasses)
        {
            Content = rawContent;
            CssClass = BuildCssClass(cssClasses);
        }

        #region Implementation of IHtmlTemplate

        protected string CssClass { get; private set; }

        protected string Content { get; private set; }

        protected string Attributes => string.Join(" ", _attributesDictionary.Select(x => $"{HttpUtil.UrlEncode(x.Key)}=\"{System.Net.WebUtility.HtmlEncode(x.Value)}\""));

        public string Render()
        {
            return TransformText();
        }

        public void SetAttibute(string key, string value)
        {
            _attributesDictionary[key] = value;
        }

        #endregion

        /// <summary>
        /// GenerationEnvironment is not cleared here, so each call appends to the buffer and
        /// returns all of it.
        /// </summary>
        public override string TransformText()
        {
            Write("\r\n<div class=\"");
            Write(ToStringHelper.ToStringWithCulture(CssClass));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(Attributes));
            Write(">\r\n\t");
            // Null content writes nothing: the IConvertible overload turns null into an empty
            // string, which Write skips.
            Write(ToStringHelper.ToStringWithCulture(Content));
            Write("\r\n</div>\r\n");
            return GenerationEnvironment.ToString();
        }
    }
}
