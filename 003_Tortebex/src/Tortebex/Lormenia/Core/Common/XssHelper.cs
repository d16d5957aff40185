/*
 * Removes script-capable markup from HTML with regexes built once by the static constructor. Strip
 * deletes on-event attributes first. It then optionally removes listed tags together with their
 * content, removes the bare opening and closing tags of those and of body, html and form, and
 * repeats until a pass changes nothing. StripTags runs only the tag-and-content pass. IsXssSafe
 * and HasTagWithJavascriptEvent only test for on-event attributes, and ReplaceIframe swaps iframes
 * for a sized placeholder div.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Tortebex.Lormenia.Core.Common
{
	public static class XssHelper
	{
		/// <summary>
		/// Each list pairs a tag name with its regex so that Strip can skip the regexes of tag
		/// names passed as exceptions.
		/// </summary>
		private static readonly List<KeyValuePair<string, Regex>> RemoveTagAndContentRegexList = new List<KeyValuePair<string, Regex>>();
		private static readonly List<KeyValuePair<string, Regex>> RemoveTagOnlyRegexList = new List<KeyValuePair<string, Regex>>();
		private static readonly List<KeyValuePair<string, Regex>> RemoveSafeContentTagOnlyRegexList = new List<KeyValuePair<string, Regex>>();

		//Remove those tags including body from both content and the tags
		private static readonly string[] Tags = new[] { "applet", "embed", "frame", "script", "frameset", "iframe", "layer", "ilayer", "object", "title", "meta", "head", "input" };

		//Remove those tags but content should not be removed
		private static readonly string[] SafeContentTags = new[] { "body", "html", "form" };

		private const RegexOptions MultilineOption = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled;
		private const RegexOptions SinglelineOption = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled;

		static XssHelper()
		{
			InitiateRegex();
		}

		private static void InitiateRegex()
		{
			GetRemoveTagAndContentRegexList();
			GetRemoveTagOnlyRegexList();
			GetRemoveSafeContentTagOnlyRegexList();
		}

		private static void GetRemoveTagAndContentRegexList()
		{
			Tags.ToList().ForEach(tag =>
									  {
										  // Matches either a self-closing tag, or a start tag with
										  // the shortest content up to the next end tag; because
										  // the name is followed by [^>]*, "frame" also matches
										  // "<frameset>".
										  RemoveTagAndContentRegexList.Add(new KeyValuePair<string, Regex>(tag,
																						new Regex(@"(?<strip>(?<startendtag>\<\s*" +
																								  tag +
																								  @"[^>]*/\>)|(?<starttag>\<\s*" +
																								  tag +
																								  @"[^>]*\>)(?<content>.*?)(?<endtag>\<\s*/\s*" +
																								  tag +
																								  @"[\s\S]*?\>))",
																								  SinglelineOption)));
									  });
		}

		private static void GetRemoveTagOnlyRegexList()
		{
			foreach (var tag in Tags)
			{
				// Two regexes per tag, one for the opening or self-closing tag and one for the
				// closing tag; no whitespace is allowed between '<' and the name here.
				RemoveTagOnlyRegexList.Add(new KeyValuePair<string, Regex>(tag,
																	   new Regex(@"<" + tag +
																				 @"\/?[\s\S]*?>",
																				 MultilineOption)));

				RemoveTagOnlyRegexList.Add(new KeyValuePair<string, Regex>(tag,
																	   new Regex(@"<\/" + tag +
																				 @"\/?[\s\S]*?>",
																				 MultilineOption)));
			}
		}

		private static void GetRemoveSafeContentTagOnlyRegexList()
		{
			foreach (var tag in SafeContentTags)
			{
				RemoveSafeContentTagOnlyRegexList.Add(new KeyValuePair<string, Regex>(tag,
																				  new Regex(@"<" + tag + @"\/?[\s\S]*?>",
																							MultilineOption)));

				RemoveSafeContentTagOnlyRegexList.Add(new KeyValuePair<string, Regex>(tag,
																				  new Regex(@"<\/" + tag + @"\/?[\s\S]*?>",
																							MultilineOption)));
			}
		}

		#region Strip methods
		public static string Strip(string html, bool stripTagContent = true, IList<string> exceptions = null)
		{
			if (exceptions == null)
			{
				exceptions = new List<String>();
			}
			// Exception names are compared case-sensitively against the lowercase tag names, so
			// "iframe" keeps iframes but "IFRAME" does not.
			var e = exceptions as string[] ?? exceptions.ToArray();
			if (string.IsNullOrEmpty(html))
			{
				return html;
			}

			var before = html;
			// On-event attributes are removed before any tag removal, so tags that survive, such
			// as <img>, are cleaned as well.
			html = StripOnEventXss(html);

			if (stripTagContent)
				html = RemoveTagAndContentRegexList
					.Where(r => !e.Contains(r.Key))
					.Aggregate(html,
							   (current, regex) =>
							   regex.Value.Replace(current, ""));
			html = RemoveTagOnlyRegexList
				.Where(r => !e.Contains(r.Key))
				.Aggregate(html,	
						   (current, regex) =>
						   regex.Value.Replace(current, ""));

			html = RemoveSafeContentTagOnlyRegexList
				.Where(r => !e.Contains(r.Key))
				.Aggregate(html,
						   (current, regex) =>
						   regex.Value.Replace(current, ""));

			// Every pass only deletes text, so each repeated call works on a strictly shorter
			// string and the recursion ends once a pass removes nothing.
			if (!before.Equals(html))
			{
				//As it is removing tags one by one, need to remove the tags again
				//e.g.: <bod<body>y> will only remove body and become <body> after first time
				return Strip(html, stripTagContent, exceptions);
			}
			return html;
		}


		/// <summary>
		/// Unlike Strip, this removes only the tag-and-content matches, for every listed tag, with
		/// no exceptions and no on-event handling.
		/// </summary>
		public static string StripTags(string html)
		{
			if (string.IsNullOrEmpty(html))
			{
				return html;
			}

			var before = html;

			//Only remove big tags with its content more carefully
			html = RemoveTagAndContentRegexList
				.Aggregate(html,
						   (current, regex) =>
						   regex.Value.Replace(current, ""));
					
			if (!before.Equals(html))
			{
				//As it is removing tags one by one, need to remove the tags again
				//e.g.: <bod<body>y> will only remove body and become <body> after first time
				return StripTags(html);
			}
			return html;
		}

		/// <summary>
		/// Within a tag, each attribute is consumed either as notOnEvent or, when its name starts
		/// with "on" and has an '=' value, captured in onEvent with its trailing whitespace; in
		/// &lt;img src=x onerror="alert(1)"&gt; the capture is onerror="alert(1)".
		/// </summary>
		private static readonly Regex OnEventRegEx = new Regex(
			"(?<startTag><[^\\s>]+\\s*)((?<notOnEvent>([^(on)>][^\\s>]+\\s*))|(?<onEvent>on[^\\s=>]+\\s*=\\s*('[^']*'[^\\s>]*|\"[^\"]*\"[^\\s>]*|[^\"'][^\\s>]*)\\s*))*>",
			MultilineOption);

		/// <summary>
		/// Requires whitespace before the attribute and no spaces around '=', so &lt;a
		/// onclick='x'&gt; matches but &lt;a onclick = 'x'&gt; does not.
		/// </summary>
		private static readonly Regex SimplerOnEventRegEx = new Regex("<[a-zA-Z][^>]*\\son\\w+=(\\w+|'[^']*'|\"[^\"]*\")[^>]*>",
															MultilineOption);

		/// <summary>
		/// A cheap prefilter: any tag containing "on" anywhere, such as &lt;button&gt; or
		/// &lt;option&gt;, is passed on for the detailed check.
		/// </summary>
		private static readonly Regex PotentialOnEventTagRegEx = new Regex(@"(?<tag><[^>]*on[^>]*>)", MultilineOption);

		private static string StripOnEventXss(string html)
		{
			// Matches come from the input as it was before any replacement. Replace changes every
			// identical copy of a tag at once, and an unchanged length means nothing was stripped.
			foreach (var match in PotentialOnEventTagRegEx.Matches(html))
			{
				var original = (match as Match).Value;
				var stripped = StripOnEventFromTag(original);
				if (original.Length != stripped.Length)
				{
					html = html.Replace(original, stripped);
				}
			}
			return html;
		}

		private static string StripOnEventFromTag(string tagHtml)
		{
			var matches = OnEventRegEx.Matches(tagHtml);
			// Captures are pushed in position order and popped last-first, so removing a later
			// span never shifts an earlier one's index; the example above becomes <img src=x >.
			var stack = new Stack();
			foreach (Match match in matches)
			{
				foreach (Capture onEvent in match.Groups["onEvent"].Captures)
				{
					stack.Push(onEvent);
				}
			}

			while (stack.Count > 0)
			{
				var capture = (Capture)stack.Pop();
				tagHtml = tagHtml.Remove(capture.Index, capture.Length);
			}
			return tagHtml;
		}
		#endregion

		#region IsXssSafe methods
	    public static bool IsXssSafe(string html)
        {
            // True for null or empty input; otherwise false as soon as any tag has an onEvent
            // capture, using the same regex Strip uses.
            return string.IsNullOrEmpty(html) || !OnEventRegEx.Matches(html).Cast<Match>().Any(m => m.Groups["onEvent"].Success);
        }

		public static bool HasTagWithJavascriptEvent(string html)
		{
			if (string.IsNullOrEmpty(html))
			{
				return false;
			}
			return SimplerOnEventRegEx.IsMatch(html);
		}
		#endregion

	    /// <summary>
		/// This method replaces the iframe value in the content with div with message.
		/// </summary>
		public static string ReplaceIframe(string html, string message)
		{
			const string regexIframeTags = @"<\s*iframe?\w+[^>]*>";
			const string regexIframeEnds = @"</iframe?\w+[^>]*>";
			// The "<iframe" test is case-insensitive through ToLower; without a match the input is
			// returned unchanged.
			if (string.IsNullOrEmpty(html) || !html.ToLower().Contains("<iframe"))
			{
				return html;
			}

			var lowerHtml = html.ToLower();
			var height = Match.Empty;
			var width = Match.Empty;

			// Only the first iframe tag decides the size, but the replacements below turn every
			// iframe start tag into the same div.
			var frame = Regex.Match(lowerHtml, regexIframeTags);
			// Checks run in this order: any "class" text in the tag gives a fixed 150px by 300px
			// div with a preview note, then "style" is checked, then both "height" and "width"
			// attributes, and otherwise the 150px by 300px default is used.
			if (frame.Value.Contains("class"))
			{
                html = Regex.Replace(html, @"<iframe?\w+[^>]*>", "<div style=\"background-color:#E4EAEB; border:dashed 2px black; "
                    + "font-family:Verdana; font-size:11px; font-weight:bold; text-align:center;"
					+ string.Format("height:150px;width:300px;\">{0} " 
					+ "<br /><label style=\"font-weight:normal;\">(NOTE: Css class is ignored on preview, the size may be different in view mode.</label>", message), RegexOptions.IgnoreCase);
			}
			else if (frame.Value.Contains("style"))
			{
				// Takes the style attribute's value, then each height or width value up to the
				// next ';'.
				var style = Regex.Match(frame.Value, "(?<=style\\s*=\\s*\")+\\.*[^\"]*");
				if (style.Value.Contains("height"))
				{
					height = Regex.Match(style.Value, "(?<=height\\s*:\\s*)+\\.*[^;]*");
				}
				if (style.Value.Contains("width"))
				{
					width = Regex.Match(style.Value, "(?<=width\\s*:\\s*)+\\.*[^;]*");
				}

				// "px" is appended when missing, so "height:200" gives "200px" while "200px" stays
				// as it is.
				var h = !height.Value.EndsWith("px") ? height.Value + "px" : height.Value ?? "";
				var w = !width.Value.EndsWith("px") ? width.Value + "px" : width.Value ?? "";

                html = Regex.Replace(html, regexIframeTags, "<div style=\"background-color:#E4EAEB; border:dashed 2px black; font-family:Verdana; font-size:11px; font-weight:bold; text-align:center; "
                    + "height:" + h + "; width:" + w
					+ string.Format(";\">{0}", message), RegexOptions.IgnoreCase);
			}
			else if (frame.Value.Contains("height") && frame.Value.Contains("width"))
			{
				if (frame.Value.Contains("height"))
				{
					height = Regex.Match(frame.Value, "(?<=height\\s*=\\s*\")+\\w*");
				}
				if (frame.Value.Contains("width"))
				{
					width = Regex.Match(frame.Value, "(?<=width\\s*=\\s*\")+\\w*");
				}

				var h = !height.Value.EndsWith("px") ? height.Value + "px" : height.Value ?? "";
				var w = !width.Value.EndsWith("px") ? width.Value + "px" : width.Value ?? "";

                html = Regex.Replace(html, regexIframeTags, "<div style=\"background-color:#E4EAEB; border:dashed 2px black; font-family:Verdana; font-size:11px; font-weight:bold; text-align:center; "
                    + "height:" + h + "; width:" + w
					+ string.Format(";\">{0}", message), RegexOptions.IgnoreCase);
			}
			else
			{
                html = Regex.Replace(html, regexIframeTags, "<div style=\"background-color:#E4EAEB; border:dashed 2px black; font-family:Verdana; font-size:11px; font-weight:bold; text-align:center;"
                    + string.Format(" height:150px; width:300px;\">{0}", message), RegexOptions.IgnoreCase);
			}
			// Every closing iframe tag becomes </div> so that each placeholder div is closed.
			html = Regex.Replace(html, regexIframeEnds, "</div>", RegexOptions.IgnoreCase);
			return html;
		}
	}
}
