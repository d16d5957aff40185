/*
 * Draws a list marker, either a bullet or a number followed by a dot, in a paragraph's leading
 * margin, sized to match the text beside it. The measure and draw callbacks supply the paint
 * density. DrawLeadingMargin measures the marker and stores its width, and GetLeadingMargin
 * reserves that width plus a gap.
 */
using System;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;

public class ListIconSpan : MetricAffectingSpan, ILeadingMarginSpan
{
    /// <summary>
    /// Zero or less draws the bullet; a positive value such as 3 draws "3.".
    /// </summary>
    private readonly int _index;
    private float _width;
    private float _density;
    private readonly float gapWidth = 8f;
    private readonly float leftPadding = 16f;

    public ListIconSpan(int index)
    {
        _index = index;
    }

    public int GetLeadingMargin(bool first)
    {
        // _width is already in pixels, so only the gap is scaled: with density 2 and a stored
        // width of 52, the margin is round(52 + 16) = 68. Before the first draw, _width is 0.
        return Convert.ToInt32(Java.Lang.Math.Round(_width + gapWidth * _density));
    }

    public void DrawLeadingMargin(Canvas c, Paint p, int x, int dir, int top, int baseline, int bottom,
                                  Java.Lang.ICharSequence text, int start, int end, bool first, Layout l)
    {
        SpannableString spannable = new SpannableString(text);
        // Only the line where this span starts gets a marker; wrapped lines keep the margin but
        // stay blank.
        if (spannable.GetSpanStart(this) == start)
        {
            // The paint is shared with the text, so its style and size are saved here and restored
            // after drawing.
            Paint.Style oldStyle = p.GetStyle();
            float oldTextSize = p.TextSize;
            p.SetStyle(Paint.Style.Fill);
            float textSize = DetermineTextSize(spannable, start, end, oldTextSize);
            p.TextSize = textSize;
            float padding = leftPadding * _density;
            string marker = "●";
            if (_index > 0)
            {
                marker = string.Format("{0}.", _index);
            }
            // The stored width includes the density-scaled left padding, which GetLeadingMargin
            // then uses as the marker's share of the margin.
            _width = p.MeasureText(marker) + padding;
            c.DrawText(marker, x + padding, baseline, p);
            p.SetStyle(oldStyle);
            p.TextSize = oldTextSize;
        }
    }

    private float DetermineTextSize(ISpanned spanned, int start, int end, float defaultTextSize)
    {
        int charIndex = FirstVisibleCharIndex(spanned, start, end);
        if (charIndex >= 0)
        {
            Java.Lang.Object[] sizeSpans = spanned.GetSpans(charIndex, charIndex,
                                                            Java.Lang.Class.FromType(typeof(AbsoluteSizeSpan)));
            if (sizeSpans.Length != 0)
            {
                // When several size spans cover the character, the last one returned wins, and its
                // size is multiplied by density.
                return ((AbsoluteSizeSpan)(object)sizeSpans[sizeSpans.Length - 1]).Size * _density;
            }
        }
        return defaultTextSize;
    }

    private int FirstVisibleCharIndex(ISpanned spanned, int start, int end)
    {
        for (int i = start; i < end; i++)
        {
            if (isVisibleChar(((Java.Lang.ICharSequence)spanned).CharAt(i)))
            {
                return i;
            }
        }
        return -1;
    }

    private bool isVisibleChar(char c)
    {
        if (c == '\u200B' || c == '\uFFEF')
        {
            return false;
        }
        return true;
    }

    public override void UpdateMeasureState(TextPaint textPaint)
    {
        _density = textPaint.Density;
    }

    public override void UpdateDrawState(TextPaint tp)
    {
        _density = tp.Density;
    }
}
