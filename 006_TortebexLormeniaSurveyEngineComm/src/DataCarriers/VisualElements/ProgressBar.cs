/*
 * Converts a completion fraction into a capped percentage and keeps the image, colour, font and
 * accessibility settings for a renderer to read.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    public class ProgressBar
    {
        private readonly int pct;
        private readonly string fontattrs;
        private readonly string bgcolor;
        private readonly string image;
        private readonly bool genAccessibility;
        private readonly SurveyLayoutRenderingMode renderMode;

        public ProgressBar(double fraction, string image, string backgroundColor, string fontAttributes, bool genAccessibility)
            : this(fraction, image, backgroundColor, fontAttributes, genAccessibility, SurveyLayoutRenderingMode.Legacy)
        {
        }

        public ProgressBar(double fraction, string image, string backgroundColor, string fontAttributes, bool genAccessibility, SurveyLayoutRenderingMode renderingMode)
        {
            // Examples: 0.5 gives 50+1=51. 0.995 rounds to 100 (Math.Round rounds halves to even)
            // and then 101, which is capped at 100. 0 gives 1. Only the upper bound is capped, so
            // a negative fraction yields less than 1.
            this.pct = (int)Math.Round(fraction * 100) + 1;
            if (this.pct > 100)
            {
                this.pct = 100;
            }
            this.fontattrs = fontAttributes;
            this.renderMode = renderingMode;
            // BackgroundColor therefore returns an attribute fragment such as " bgcolor=x", not
            // the raw colour, and returns an empty string when no colour is given.
            this.bgcolor = (backgroundColor != null) ? (" bgcolor=" + backgroundColor) : "";
            // A null image falls back to "blue.gif".
            this.image = (image != null) ? image : "blue.gif";
            this.genAccessibility = genAccessibility;
        }

        public int Percentage { get { return pct; } }
        public string FontAttributes { get { return fontattrs; } }
        public string BackgroundColor { get { return bgcolor; } }
        public string Image { get { return image; } }
        public bool GeneralAccessibility { get { return genAccessibility; } }
        public SurveyLayoutRenderingMode RenderingMode { get { return renderMode; } }
    }
}
