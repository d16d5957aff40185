/*
 * Turns span, p, ul, ol and li elements into Android text spans while HTML is being written into
 * an editable. Opening a tag places zero-length mark objects at the current end of the text.
 * Closing it finds the newest mark of each kind, removes it, and lays a real span from the mark's
 * position to the new end. Inline style is read from the style attribute through precompiled
 * patterns. Blocks add surrounding newlines and optional alignment, and list items get a numbered
 * or bullet ListIconSpan. Opening and closing calls must nest properly for the stack and the mark
 * lookup to pair up.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Java.Util.Regex;
using Org.Xml.Sax;

namespace com.lormenia.selfcompapp.tiles.utils
{
    public class HtmlTagHandler : Java.Lang.Object
    {
        /// <summary>
        /// Private marker types. An instance only records where an element started and, for some
        /// kinds, the value its final span needs.
        /// </summary>
        private class FontSize : Java.Lang.Object
        {
            public int fontSize;
            public FontSize(int size) { fontSize = size; }
        }

        private class Underline : Java.Lang.Object
        {
        }

        private class Foreground : Java.Lang.Object
        {
            public Color foregroundColor;
            public Foreground(Color color) { foregroundColor = color; }
        }

        private class Background : Java.Lang.Object
        {
            public Color backgroundColor;
            public Background(Color color) { backgroundColor = color; }
        }

        private class Newline: Java.Lang.Object
        {
            public int numNewLines;
            public Newline(int lines) { numNewLines = lines; }
        }

        private class Alignment: Java.Lang.Object
        {
            public global::Android.Text.Layout.Alignment alignment;
            public Alignment(global::Android.Text.Layout.Alignment align) { alignment = align; }
        }
        private class Bullet : Java.Lang.Object { }
        private class Ordered : Java.Lang.Object
        {
            public int index;
            public Ordered(int idx) { index = idx; }
        }

        /// <summary>
        /// Each pattern finds a property at the start of the style string or after whitespace, then
        /// captures its value up to the last word character, so "color: #ff0000;" yields "#ff0000".
        /// A property right after a semicolon, as in "x:1;color:red", is not found.
        /// "background-color" does not match the color pattern because a hyphen precedes "color".
        /// </summary>
        private static Pattern _textDecorationPattern;
        private static Pattern _fontSizePattern;
        private static Pattern _foregroundColorPattern;
        private static Pattern _backgroundColorPattern;
        private static Pattern _textAlignPattern;

        /// <summary>
        /// Shared by all lists: ul and ol set these values and each li reads them. Because ol
        /// resets the count to 0 and each li adds one before use, the first item gets 1.
        /// </summary>
        private bool currentOrdered;
        private int currentOrderIndex;

        /// <summary>
        /// For each open span, p or li, the kinds of style mark it opened, one bit per kind.
        /// </summary>
        private readonly System.Collections.Generic.Stack<int> cssMarks = new System.Collections.Generic.Stack<int>();

        static HtmlTagHandler()
        {
            _textDecorationPattern = _textDecorationPattern = Pattern.Compile("(?:\\s+|\\A)text-decoration\\s*:\\s*(\\S*)\\b");
            _fontSizePattern = Pattern.Compile("(?:\\s+|\\A)font-size\\s*:\\s*(\\S*)\\b");
            _foregroundColorPattern = Pattern.Compile("(?:\\s+|\\A)color\\s*:\\s*(\\S*)\\b");
            _backgroundColorPattern = Pattern.Compile("(?:\\s+|\\A)background(?:-color)?\\s*:\\s*(\\S*)\\b");
            _textAlignPattern = Pattern.Compile("(?:\\s+|\\A)text-align\\s*:\\s*(\\S*)\\b");
        }

        /// <summary>
        /// Returns true only for ul, ol and li, which HtmlParser then withholds from the wrapped
        /// handler. Span and p return false, so they are styled here and still handled there.
        /// </summary>
        public bool HandleTag(bool opening, string tag, IEditable output, IAttributes attributes)
        {
            if (tag.Equals("span", System.StringComparison.OrdinalIgnoreCase))
            {
                if (opening)
                {
                    StartCssStyle(output, attributes);
                }
                else
                {
                    EndCssStyle(output);
                }
            }
            else if (tag.Equals("p", System.StringComparison.OrdinalIgnoreCase))
            {
                if (opening)
                {
                    // A paragraph is a block with one newline of margin plus any inline style from
                    // the same style attribute. The closing branch reverses the order, ending the
                    // style before the block.
                    StartBlockElement(output, attributes, GetMarginListItem());
                    StartCssStyle(output, attributes);
                }
                else
                {
                    EndCssStyle(output);
                    EndBlockElement(output);

                }
            }
            else if (tag.Equals("ul", System.StringComparison.OrdinalIgnoreCase))
            {
                if (opening)
                {
                    currentOrdered = false;
                    StartBlockElement(output, attributes, GetMarginList());
                }
                else
                {
                    EndBlockElement(output);
                }
                return true;
            }
            else if (tag.Equals("ol", System.StringComparison.OrdinalIgnoreCase))
            {
                if (opening)
                {
                    currentOrdered = true;
                    currentOrderIndex = 0;
                    StartBlockElement(output, attributes, GetMarginList());
                }
                else
                {
                    EndBlockElement(output);
                }
                return true;
            }
            else if (tag.Equals("li", System.StringComparison.OrdinalIgnoreCase))
            {
                if (opening)
                {
                    currentOrderIndex++;
                    StartLi(output, attributes, currentOrdered, currentOrderIndex);
                }
                else
                {
                    EndLi(output, currentOrdered);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares local names exactly, so the lookup is case-sensitive. Null attributes, as
        /// passed for end tags, give null.
        /// </summary>
        private string GetAttribute(string name, IAttributes attributes)
        {
            if (attributes == null)
            {
                return null;
            }

            for (int i = 0; i < attributes.Length; i++)
            {
                if (name.Equals(attributes.GetLocalName(i)))
                {
                    return attributes.GetValue(i);
                }
            }

            return null;
        }

        /// <summary>
        /// Each recognised property opens one mark and sets one bit in opened: 1 for underline, 2
        /// for font size, 4 for foreground and 8 for background. The bit set is pushed even when it
        /// is 0, so each call is matched by exactly one pop in EndCssStyle.
        /// </summary>
        private int StartCssStyle(IEditable text, IAttributes attributes)
        {
            int fontSize = 0;
            int opened = 0;

            var style = GetAttribute("style", attributes);
            if (style != null)
            {
                var m = _textDecorationPattern.Matcher(style);

                if (m.Find() && m.Group(1).Equals("underline", System.StringComparison.OrdinalIgnoreCase))
                {
                    Start(text, new Underline());
                    opened |= 1;
                }

                m = _fontSizePattern.Matcher(style);

                // Only whole pixel numbers are read: "14px" becomes 14, while "1.5em" or "12pt"
                // fail to parse and add no mark. The value later becomes an AbsoluteSizeSpan in
                // dp.
                if (m.Find() && int.TryParse(m.Group(1).Replace("px", ""), out fontSize))
                {
                    Start(text, new FontSize(fontSize));
                    opened |= 2;
                }

                m = _foregroundColorPattern.Matcher(style);

                if (m.Find())
                {
                    // A value Color.ParseColor cannot read, such as a named colour it does not
                    // know, gives white and adds no mark.
                    var color = ParseColorOrWhite(m.Group(1));
                    // A colour that really is white, such as #ffffff, is skipped the same way.
                    if (color != Color.White)
                    {
                        Start(text, new Foreground(color));
                        opened |= 4;
                    }
                }

                m = _backgroundColorPattern.Matcher(style);

                if (m.Find())
                {
                    var color = ParseColorOrWhite(m.Group(1));
                    if (color != Color.White)
                    {
                        Start(text, new Background(color));
                        opened |= 8;
                    }
                }
            }

            cssMarks.Push(opened);

            return fontSize;
        }

        void EndCssStyle(IEditable text)
        {
            // With nothing pushed, 15 sets all four bits, so the newest mark of every kind is
            // closed.
            int opened = cssMarks.Count > 0 ? cssMarks.Pop() : 15;

            // Only marks this element opened become spans. A mark of the same kind from an outer
            // element stays in place for that element's own end tag.
            var u = GetLast(text, typeof(Underline));
            if ((opened & 1) != 0 && u != null)
            {
                SetSpanFromMark(text, u, new UnderlineSpan());
            }

            var f = GetLast(text, typeof(FontSize));
            if ((opened & 2) != 0 && f != null)
            {
                SetSpanFromMark(text, f, new AbsoluteSizeSpan(((FontSize)f).fontSize, true));
            }

            var b = GetLast(text, typeof(Background));
            if ((opened & 8) != 0 && b != null)
            {
                SetSpanFromMark(text, b, new BackgroundColorSpan(((Background)b).backgroundColor));
            }

            var fc = GetLast(text, typeof(Foreground));
            if ((opened & 4) != 0 && fc != null)
            {
                SetSpanFromMark(text, fc, new ForegroundColorSpan(((Foreground)fc).foregroundColor));
            }
        }

        /// <summary>
        /// Ensures margin newlines before the block and records the count in a Newline mark, so
        /// EndBlockElement adds the same number after it. The text-align values start or left map
        /// to normal alignment, center to centre, and end or right to opposite. Any other value
        /// adds no mark.
        /// </summary>
        void StartBlockElement(IEditable text, IAttributes attributes, int margin)
        {
            if (margin > 0)
            {
                AppendNewlines(text, margin);
                Start(text, new Newline(margin));
            }

            var style = GetAttribute("style", attributes);
            if (style != null)
            {
                var m = _textAlignPattern.Matcher(style);
                if (m.Find())
                {
                    var alignment = m.Group(1);
                    if (alignment.Equals("start", System.StringComparison.OrdinalIgnoreCase))
                    {
                        Start(text, new Alignment(global::Android.Text.Layout.Alignment.AlignNormal));
                    }
                    else if (alignment.Equals("left", System.StringComparison.OrdinalIgnoreCase))
                    {
                        Start(text, new Alignment(global::Android.Text.Layout.Alignment.AlignNormal));
                    }
                    else if (alignment.Equals("center", System.StringComparison.OrdinalIgnoreCase))
                    {
                        Start(text, new Alignment(global::Android.Text.Layout.Alignment.AlignCenter));
                    }
                    else if (alignment.Equals("end", System.StringComparison.OrdinalIgnoreCase))
                    {
                        Start(text, new Alignment(global::Android.Text.Layout.Alignment.AlignOpposite));
                    }
                    else if (alignment.Equals("right", System.StringComparison.OrdinalIgnoreCase))
                    {
                        Start(text, new Alignment(global::Android.Text.Layout.Alignment.AlignOpposite));
                    }
                }
            }
        }

        void EndBlockElement(IEditable text)
        {
            var n = GetLast(text, typeof(Newline));
            if (n != null)
            {
                AppendNewlines(text, ((Newline)n).numNewLines);
                // The Newline mark only carried the count, so it is dropped rather than turned
                // into a span.
                text.RemoveSpan(n);
            }

            var a = GetLast(text, typeof(Alignment));
            if (a != null)
            {
                SetSpanFromMark(text, a, new AlignmentSpanStandard(((Alignment)a).alignment));
            }
        }

        void StartLi(IEditable text, IAttributes attributes, bool ordered, int orderIndex)
        {
            // An item is laid out like a paragraph, then gets a number or bullet mark on top.
            StartBlockElement(text, attributes, GetMarginListItem());
            StartCssStyle(text, attributes);

            if (ordered)
            {
                Start(text, new Ordered(orderIndex));
            }
            else
            {
                Start(text, new Bullet());
            }
        }

        void EndLi(IEditable text, bool ordered)
        {
            // Closes in reverse order to StartLi: style, then block, then the list icon. The icon
            // span therefore covers the whole item, including its trailing newline.
            EndCssStyle(text);
            EndBlockElement(text);

            if (ordered)
            {
                var last = GetLast(text, typeof(Ordered));
                if (last != null)
                {
                    End(text, typeof(Ordered), new ListIconSpan(((Ordered)last).index));
                }
            }
            else
            {
                // Bullets use index 0 in ListIconSpan, while ordered items use their 1-based
                // position.
                End(text, typeof(Bullet), new ListIconSpan(0));
            }
        }

        /// <summary>
        /// Parses a colour; a value that cannot be read gives white, which callers skip.
        /// </summary>
        private static Color ParseColorOrWhite(string value)
        {
            try
            {
                return Color.ParseColor(value);
            }
            catch (Java.Lang.IllegalArgumentException)
            {
                return Color.White;
            }
        }

        /// <summary>
        /// Both margins are one newline, so each block and each item starts on its own line.
        /// </summary>
        static int GetMarginList()
        {
            return 1;
        }

        private static int GetMarginListItem()
        {
            return 1;
        }

        /// <summary>
        /// Places a zero-length mark at the current end of the text. With MarkMark flags it stays
        /// at that offset while later text is appended after it, so it records where the element
        /// began.
        /// </summary>
        static void Start(IEditable text, Java.Lang.Object mark)
        {
            int len = text.Length();
            text.SetSpan(mark, len, len, SpanTypes.MarkMark);
        }

        static void End(IEditable text, System.Type kind, params Java.Lang.Object[] repl)
        {
            var obj = GetLast(text, kind);
            if (obj != null)
            {
                SetSpanFromMark(text, obj, repl);
            }
        }

        /// <summary>
        /// Returns the final entry of the array GetSpans gives for that type, taken as the
        /// innermost open mark, or null when there is none.
        /// </summary>
        static Java.Lang.Object GetLast(ISpanned text, System.Type kind)
        {
            var objs = text.GetSpans(0, text.Length(), Java.Lang.Class.FromType(kind));

            if (objs == null || objs.Length == 0)
            {
                return null;
            }

            return objs[objs.Length - 1];
        }

        /// <summary>
        /// Turns a mark into spans running from its offset to the current end; a mark at 5 in text
        /// of length 12 gives spans over 5 to 12. If nothing was written since the mark, the mark
        /// is still removed but no span is set. ExclusiveExclusive keeps text appended later
        /// outside the span.
        /// </summary>
        static void SetSpanFromMark(ISpannable text, Java.Lang.Object mark, params Java.Lang.Object[] spans)
        {
            int where = text.GetSpanStart(mark);

            text.RemoveSpan(mark);

            int len = text.Length();
            if (where != len)
            {
                foreach (var span in spans)
                {
                    text.SetSpan(span, where, len, SpanTypes.ExclusiveExclusive);
                }
            }
        }

        /// <summary>
        /// Ensures at least minNewline trailing newlines, counting those already present: with a
        /// minimum of 1, "abc" gets one newline and "abc" ending in a newline gets none. Empty text
        /// gets none, so a block at the very start adds no leading blank line.
        /// </summary>
        static void AppendNewlines(IEditable text, int minNewline)
        {
            var len = text.Length();
            if (len == 0)
            {
                return;
            }

            var existingNewlines = 0;
            for (int i = len - 1; i >= 0 && text.CharAt(i) == '\n'; i--)
            {
                existingNewlines++;
            }

            for (int j = existingNewlines; j < minNewline; j++)
            {
                text.Append("\n");
            }
        }
    }
}
