/*
 * Static helpers that emit script markup, pick document-type variants and HTML-encode strings.
 * Encoding happens only when the configuration switch LormeniaCfgSettings.HtmlEncode is on.
 */
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	public static class HtmlHelper
	{
		public static string GetScriptReferenceNode(string scriptReference)
		{
			// The reference is put into the src attribute exactly as passed.
			return string.Format("<script type=\"text/javascript\" src=\"{0}\"></script>\n", scriptReference);
		}
		
		public static string GetScriptNode(string script)
		{
			return string.Format("<script type=\"text/javascript\">{0}</script>\n", script);
		}
		
		public static string GetNoScript(DocumentType documentType)
		{
			// Only Xhtml gets the noscript notice; Smartphone and every other type get an empty
			// string.
			return documentType == DocumentType.Xhtml
					 ? "<noscript><p style=\"margin:0px;\">Scripting is disabled</p></noscript>\n"
					 : string.Empty;
		}
		
		public static bool IsXhtml(DocumentType documentType)
		{
			// Smartphone documents count as XHTML here, even though GetNoScript treats them
			// differently.
			return documentType == DocumentType.Xhtml || documentType == DocumentType.Smartphone;
		}

		/// <summary>
		/// The configuration flag is read on every call, so a change to the setting takes effect
		/// without a restart.
		/// </summary>
		public static string HtmlEncodeIfEnabled(this string str)
		{
			return LormeniaCfgSettings.HtmlEncode ? HttpUtil.HtmlEncode(str) : str;
		}

		public static string HtmlAttributeEncodeIfEnabled(this string str)
		{
			return LormeniaCfgSettings.HtmlEncode ? HttpUtil.HtmlAttributeEncode(str) : str;
		}
	}
}
