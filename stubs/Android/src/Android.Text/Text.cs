// Stands in for the Android SDK: Android.Text, Android.Text.Style and Android.Text.Method.
// Spanned text keeps its spans; Html.FromHtml reads HTML through a SAX-style reader whose content handler builds
// the text, and hands unknown tags to the tag handler, as Android does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Runtime;
using Org.Xml.Sax;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
        TextVariationEmailAddress = 32, TextVariationPassword = 128, TextVariationVisiblePassword = 144,
        TextFlagNoSuggestions = 524288, NumberVariationPassword = 16, TextFlagCapSentences = 16384,
    }

    [Flags]
    public enum CapitalizationMode
    {
        Characters = 4096,
        Words = 8192,
        Sentences = 16384,
    }

    [Flags]
    public enum SpanTypes
    {
        MarkMark = 17,
        MarkPoint = 18,
        PointMark = 33,
        PointPoint = 34,
        ExclusiveExclusive = 33,
        ExclusiveInclusive = 34,
        InclusiveExclusive = 17,
        InclusiveInclusive = 18,
        Paragraph = 51,
    }

    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
        ModeCompact = 63,
    }

    public interface ISpanned : Java.Lang.ICharSequence
    {
        Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type);
        int GetSpanStart(Java.Lang.Object tag);
        int GetSpanEnd(Java.Lang.Object tag);
        SpanTypes GetSpanFlags(Java.Lang.Object tag);
    }

    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
        void RemoveSpan(Java.Lang.Object what);
    }

    public interface IEditable : ISpannable
    {
        IEditable Append(string text);
        IEditable Append(Java.Lang.ICharSequence text);
        IEditable Insert(int where, string text);
        IEditable Delete(int start, int end);
        void Clear();
    }

    /// <summary>Text with spans; positions follow inserts and deletes.</summary>
    public class SpannableStringBuilder : Java.Lang.Object, IEditable
    {
        private readonly StringBuilder _text = new StringBuilder();
        private readonly List<(Java.Lang.Object what, int start, int end, SpanTypes flags)> _spans = new List<(Java.Lang.Object, int, int, SpanTypes)>();

        public SpannableStringBuilder()
        {
        }

        public SpannableStringBuilder(string text)
        {
            _text.Append(text);
        }

        public SpannableStringBuilder(Java.Lang.ICharSequence text)
        {
            _text.Append(text?.ToString());
            if (text is ISpanned spanned)
            {
                foreach (var span in spanned.GetSpans(0, spanned.Length(), null))
                {
                    _spans.Add((span, spanned.GetSpanStart(span), spanned.GetSpanEnd(span), spanned.GetSpanFlags(span)));
                }
            }
        }

        public char CharAt(int index) => _text[index];
        public int Length() => _text.Length;
        public override string ToString() => _text.ToString();
        public IEnumerator<char> GetEnumerator() => _text.ToString().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public Java.Lang.ICharSequence SubSequenceFormatted(int start, int end)
        {
            var copy = new SpannableStringBuilder(_text.ToString(start, end - start));
            foreach (var span in _spans.Where(s => s.start < end && s.end > start || s.start == s.end && s.start >= start && s.start <= end))
            {
                copy._spans.Add((span.what, Math.Max(span.start, start) - start, Math.Min(span.end, end) - start, span.flags));
            }

            return copy;
        }

        public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type)
        {
            return _spans.Where(s =>
            {
                if (type != null && !type.Type.IsInstanceOfType(s.what))
                {
                    return false;
                }

                if (s.start > end || s.end < start)
                {
                    return false;
                }

                if (s.start != s.end && start != end && (s.start == end || s.end == start))
                {
                    return false;
                }

                return true;
            }).Select(s => s.what).ToArray();
        }

        private int IndexOf(Java.Lang.Object tag) => _spans.FindIndex(s => ReferenceEquals(s.what, tag));

        public int GetSpanStart(Java.Lang.Object tag) => IndexOf(tag) is int i && i >= 0 ? _spans[i].start : -1;
        public int GetSpanEnd(Java.Lang.Object tag) => IndexOf(tag) is int i && i >= 0 ? _spans[i].end : -1;
        public SpanTypes GetSpanFlags(Java.Lang.Object tag) => IndexOf(tag) is int i && i >= 0 ? _spans[i].flags : 0;

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            // A span outside the text throws IllegalArgumentException here, where Android's
            // builder throws IndexOutOfBoundsException; paragraph spans are not checked against
            // paragraph boundaries as Android checks them.
            if (start < 0 || end > _text.Length || start > end)
            {
                throw new Java.Lang.IllegalArgumentException("span " + start + ".." + end + " outside 0.." + _text.Length);
            }

            var index = IndexOf(what);
            if (index >= 0)
            {
                _spans[index] = (what, start, end, flags);
            }
            else
            {
                _spans.Add((what, start, end, flags));
            }
        }

        public void RemoveSpan(Java.Lang.Object what)
        {
            var index = IndexOf(what);
            if (index >= 0)
            {
                _spans.RemoveAt(index);
            }
        }

        public IEditable Append(string text) => Insert(_text.Length, text);

        public IEditable Append(Java.Lang.ICharSequence text)
        {
            var at = _text.Length;
            Insert(at, text?.ToString());
            if (text is ISpanned spanned)
            {
                foreach (var span in spanned.GetSpans(0, spanned.Length(), null))
                {
                    _spans.Add((span, at + spanned.GetSpanStart(span), at + spanned.GetSpanEnd(span), spanned.GetSpanFlags(span)));
                }
            }

            return this;
        }

        /// <summary>Inserts text; a span ending where the text goes in grows with it unless it is exclusive there, as the flags say.</summary>
        public IEditable Insert(int where, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return this;
            }

            _text.Insert(where, text);
            for (var i = 0; i < _spans.Count; i++)
            {
                var (what, start, end, flags) = _spans[i];
                var pointStart = ((int)flags & 0x30) == 0x20;
                var markEnd = ((int)flags & 0x03) == 0x01;
                if (start > where || start == where && pointStart && !(start == end && markEnd))
                {
                    start += text.Length;
                }

                if (end > where || end == where && !markEnd)
                {
                    end += text.Length;
                }

                _spans[i] = (what, start, Math.Max(start, end), flags);
            }

            return this;
        }

        public IEditable Delete(int start, int end)
        {
            var length = end - start;
            _text.Remove(start, length);
            // Each span position inside the deleted range moves to its start, so a span wholly
            // inside it stays as an empty span, where Android's builder removes such spans when
            // they are exclusive-exclusive; for example, deleting 2..5 moves a span 3..4 to 2..2.
            for (var i = 0; i < _spans.Count; i++)
            {
                var (what, s, e, flags) = _spans[i];
                int Move(int p) => p <= start ? p : p >= end ? p - length : start;
                _spans[i] = (what, Move(s), Move(e), flags);
            }

            return this;
        }

        public void Clear()
        {
            _text.Clear();
            _spans.Clear();
        }
    }

    /// <summary>
    /// Inherits Append, Insert, Delete and Clear, so its text can change here, whereas Android's
    /// SpannableString has fixed text and only its spans change.
    /// </summary>
    public class SpannableString : SpannableStringBuilder
    {
        public SpannableString(string text) : base(text)
        {
        }

        public SpannableString(Java.Lang.ICharSequence text) : base(text)
        {
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; }
    }

    public class TextPaint : Paint
    {
        /// <summary>
        /// Starts from the display density, where Android's TextPaint starts at 1.0.
        /// </summary>
        public float Density { get; set; } = Android.App.Application.Context.Resources.DisplayMetrics.Density;
    }

    public class Layout : Java.Lang.Object
    {
        public enum Alignment
        {
            AlignNormal = 0,
            AlignOpposite = 1,
            AlignCenter = 2,
        }
    }

    public static class Html
    {
        public interface ITagHandler : IJavaObject
        {
            void HandleTag(bool opening, string tag, IEditable output, IXMLReader xmlReader);
        }

        public interface IImageGetter : IJavaObject
        {
        }

        public static ISpanned FromHtml(string source, IImageGetter imageGetter, ITagHandler tagHandler) => FromHtml(source, FromHtmlOptions.ModeLegacy, imageGetter, tagHandler);

        /// <summary>
        /// The flags and the image getter are ignored: every mode ends a block with one newline,
        /// where Android's legacy mode leaves a blank line, and img gives no image, where Android
        /// inserts an object replacement character with an ImageSpan.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags, IImageGetter imageGetter, ITagHandler tagHandler)
        {
            var reader = new HtmlReader();
            var converter = new Converter(reader, tagHandler);
            reader.ContentHandler = converter;
            reader.Parse(source ?? string.Empty);
            return converter.Output;
        }

        /// <summary>Reads HTML as a SAX reader does: elements, attributes and characters, to its current content handler.</summary>
        private sealed class HtmlReader : Java.Lang.Object, IXMLReader
        {
            private static readonly HashSet<string> Empty = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "br", "img", "hr", "input", "meta", "link" };

            public IContentHandler ContentHandler { get; set; }

            public void Parse(string html)
            {
                ContentHandler.StartDocument();
                var open = new Stack<string>();
                var position = 0;
                foreach (Match tag in Regex.Matches(html, @"<(/?)([A-Za-z][A-Za-z0-9]*)([^>]*?)(/?)>|<!--.*?-->", RegexOptions.Singleline))
                {
                    Characters(html.Substring(position, tag.Index - position));
                    position = tag.Index + tag.Length;
                    if (!tag.Groups[2].Success || tag.Groups[2].Length == 0)
                    {
                        continue;
                    }

                    var name = tag.Groups[2].Value.ToLowerInvariant();
                    if (tag.Groups[1].Value == "/")
                    {
                        if (open.Contains(name))
                        {
                            while (open.Count > 0)
                            {
                                var top = open.Pop();
                                ContentHandler.EndElement(string.Empty, top, top);
                                if (top == name)
                                {
                                    break;
                                }
                            }
                        }

                        continue;
                    }

                    ContentHandler.StartElement(string.Empty, name, name, new Attributes(tag.Groups[3].Value));
                    if (Empty.Contains(name) || tag.Groups[4].Value == "/")
                    {
                        ContentHandler.EndElement(string.Empty, name, name);
                    }
                    else
                    {
                        open.Push(name);
                    }
                }

                Characters(html.Substring(position));
                while (open.Count > 0)
                {
                    var top = open.Pop();
                    ContentHandler.EndElement(string.Empty, top, top);
                }

                ContentHandler.EndDocument();
            }

            private void Characters(string text)
            {
                if (text.Length == 0)
                {
                    return;
                }

                var chars = WebUtility.HtmlDecode(text).ToCharArray();
                ContentHandler.Characters(chars, 0, chars.Length);
            }
        }

        private sealed class Attributes : Java.Lang.Object, IAttributes
        {
            private readonly List<(string name, string value)> _items = new List<(string, string)>();

            public Attributes(string text)
            {
                foreach (Match attribute in Regex.Matches(text, @"([A-Za-z_:][-A-Za-z0-9_:.]*)\s*(?:=\s*(?:""([^""]*)""|'([^']*)'|([^\s""'>]+)))?"))
                {
                    var value = attribute.Groups[2].Success ? attribute.Groups[2].Value : attribute.Groups[3].Success ? attribute.Groups[3].Value : attribute.Groups[4].Value;
                    _items.Add((attribute.Groups[1].Value.ToLowerInvariant(), WebUtility.HtmlDecode(value)));
                }
            }

            public int Length => _items.Count;
            public string GetLocalName(int index) => _items[index].name;
            public string GetQName(int index) => _items[index].name;
            public string GetValue(int index) => _items[index].value;
            public string GetValue(string qName) => _items.FirstOrDefault(i => i.name == qName).value;
        }

        /// <summary>Builds spanned text from the HTML elements, as Android's converter does for the tags it knows.</summary>
        private sealed class Converter : Java.Lang.Object, IContentHandler
        {
            private readonly IXMLReader _reader;
            private readonly ITagHandler _tagHandler;
            private readonly SpannableStringBuilder _output = new SpannableStringBuilder();
            private readonly Stack<(Java.Lang.Object mark, int start)> _marks = new Stack<(Java.Lang.Object, int)>();

            public Converter(IXMLReader reader, ITagHandler tagHandler)
            {
                _reader = reader;
                _tagHandler = tagHandler;
            }

            public ISpanned Output => _output;

            private static readonly HashSet<string> BlockTags = new HashSet<string> { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "blockquote", "li", "ul" };
            private static readonly HashSet<string> InlineTags = new HashSet<string> { "b", "strong", "i", "em", "cite", "dfn", "u", "ins", "a", "font", "span", "big", "small", "sup", "sub", "del", "s", "strike", "tt" };
            /// <summary>
            /// html and body are dropped here, so the tag handler never sees them; Android passes
            /// them to it like other unknown tags.
            /// </summary>
            private static readonly HashSet<string> IgnoredTags = new HashSet<string> { "html", "head", "body", "img" };

            public void StartElement(string uri, string localName, string qName, IAttributes attributes)
            {
                if (localName == "br")
                {
                    _output.Append("\n");
                }
                else if (BlockTags.Contains(localName))
                {
                    Paragraph();
                    Mark(localName, attributes);
                }
                else if (InlineTags.Contains(localName))
                {
                    Mark(localName, attributes);
                }
                else if (!IgnoredTags.Contains(localName))
                {
                    _tagHandler?.HandleTag(true, localName, _output, _reader);
                }
            }

            public void EndElement(string uri, string localName, string qName)
            {
                if (BlockTags.Contains(localName))
                {
                    CloseMark(localName);
                    Paragraph();
                }
                else if (InlineTags.Contains(localName))
                {
                    CloseMark(localName);
                }
                else if (localName != "br" && !IgnoredTags.Contains(localName))
                {
                    _tagHandler?.HandleTag(false, localName, _output, _reader);
                }
            }

            private void Paragraph()
            {
                if (_output.Length() > 0 && _output.CharAt(_output.Length() - 1) != '\n')
                {
                    _output.Append("\n");
                }
            }

            private void Mark(string tag, IAttributes attributes)
            {
                Java.Lang.Object span;
                switch (tag)
                {
                    case "b":
                    case "strong":
                    case "h1":
                    case "h2":
                    case "h3":
                    case "h4":
                    case "h5":
                    case "h6":
                        // Headings get only bold here; Android also enlarges them with a relative
                        // size span.
                        span = new Android.Text.Style.StyleSpan(TypefaceStyle.Bold);
                        break;
                    case "i":
                    case "em":
                    case "cite":
                    case "dfn":
                        span = new Android.Text.Style.StyleSpan(TypefaceStyle.Italic);
                        break;
                    case "u":
                    case "ins":
                        span = new Android.Text.Style.UnderlineSpan();
                        break;
                    case "a":
                        span = new Android.Text.Style.URLSpan(attributes.GetValue("href"));
                        break;
                    case "font":
                        var color = attributes.GetValue("color");
                        // Only colors starting with # are read and the face attribute is ignored;
                        // Android also takes color names and sets a typeface span for face.
                        span = color != null && color.StartsWith("#", StringComparison.Ordinal) ? new Android.Text.Style.ForegroundColorSpan(Color.ParseColor(color)) : null;
                        break;
                    // big, small, sup, sub, del, s, strike, tt, span and the block tags get no
                    // span here; Android marks big and small with relative sizes, sup and sub with
                    // super- and subscript spans, del, s and strike with strikethrough, tt with a
                    // monospace typeface and blockquote with a quote span.
                    default:
                        span = null;
                        break;
                }

                _marks.Push((span, _output.Length()));
            }

            private void CloseMark(string tag)
            {
                if (_marks.Count == 0)
                {
                    return;
                }

                var (span, start) = _marks.Pop();
                if (span != null && _output.Length() > start)
                {
                    _output.SetSpan(span, start, _output.Length(), SpanTypes.ExclusiveExclusive);
                }
            }

            public void Characters(char[] ch, int start, int length)
            {
                var text = Regex.Replace(new string(ch, start, length), @"[ \t\r\n]+", " ");
                if (text == " " && (_output.Length() == 0 || _output.CharAt(_output.Length() - 1) == '\n' || _output.CharAt(_output.Length() - 1) == ' '))
                {
                    return;
                }

                _output.Append(text);
            }

            public void SetDocumentLocator(ILocator locator)
            {
            }

            public void StartDocument()
            {
            }

            public void EndDocument()
            {
            }

            public void StartPrefixMapping(string prefix, string uri)
            {
            }

            public void EndPrefixMapping(string prefix)
            {
            }

            public void IgnorableWhitespace(char[] ch, int start, int length)
            {
            }

            public void ProcessingInstruction(string target, string data)
            {
            }

            public void SkippedEntity(string name)
            {
            }
        }
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
        /// <summary>
        /// Empty here, so UnderlineSpan and the color spans leave the paint unchanged; in Android
        /// this method is abstract and those spans set the underline or color on the paint.
        /// </summary>
        public virtual void UpdateDrawState(TextPaint tp)
        {
        }
    }

    public abstract class MetricAffectingSpan : CharacterStyle
    {
        public abstract void UpdateMeasureState(TextPaint textPaint);
    }

    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(Android.Views.View widget);
    }

    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url)
        {
            URL = url;
        }

        public string URL { get; }

        /// <summary>
        /// Adds no application-id extra and catches nothing; Android's URLSpan puts the context's
        /// package name in that extra and logs a warning instead of throwing when no activity can
        /// open the link.
        /// </summary>
        public override void OnClick(Android.Views.View widget) => widget.Context.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(URL)));
    }

    public class UnderlineSpan : CharacterStyle
    {
    }

    public class StyleSpan : MetricAffectingSpan
    {
        public StyleSpan(TypefaceStyle style)
        {
            Style = style;
        }

        public TypefaceStyle Style { get; }

        /// <summary>
        /// Leaves the paint unchanged, so bold and italic never reach measurement; Android's
        /// StyleSpan applies the style to the paint's typeface.
        /// </summary>
        public override void UpdateMeasureState(TextPaint textPaint)
        {
        }
    }

    public class AbsoluteSizeSpan : MetricAffectingSpan
    {
        public AbsoluteSizeSpan(int size) : this(size, false)
        {
        }

        public AbsoluteSizeSpan(int size, bool dip)
        {
            Size = size;
            Dip = dip;
        }

        public int Size { get; }
        public bool Dip { get; }

        /// <summary>
        /// Leaves the text size unchanged; Android's AbsoluteSizeSpan sets it, scaled by density
        /// when Dip is true.
        /// </summary>
        public override void UpdateMeasureState(TextPaint textPaint)
        {
        }
    }

    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Color color)
        {
            ForegroundColor = color.ToArgb();
        }

        public ForegroundColorSpan(int color)
        {
            ForegroundColor = color;
        }

        public int ForegroundColor { get; }
    }

    public class BackgroundColorSpan : CharacterStyle
    {
        public BackgroundColorSpan(Color color)
        {
            BackgroundColor = color.ToArgb();
        }

        public BackgroundColorSpan(int color)
        {
            BackgroundColor = color;
        }

        public int BackgroundColor { get; }
    }

    public class AlignmentSpanStandard : Java.Lang.Object
    {
        public AlignmentSpanStandard(Layout.Alignment align)
        {
            Alignment = align;
        }

        public Layout.Alignment Alignment { get; }
    }

    public interface ILeadingMarginSpan : IJavaObject
    {
        int GetLeadingMargin(bool first);
        void DrawLeadingMargin(Canvas c, Paint p, int x, int dir, int top, int baseline, int bottom, Java.Lang.ICharSequence text, int start, int end, bool first, Layout layout);
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : IJavaObject
    {
    }

    public interface ITransformationMethod : IJavaObject
    {
    }

    /// <summary>Shows each character of the text as a dot.</summary>
    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
    }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}
