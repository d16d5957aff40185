/*
 * Represents a single banner column header: its text, width, background colour, column index,
 * scale-group flag and optional content box. The constructor chain fills in defaults: isScaleGroup
 * false and content null. Each shorter Traverse overload calls the five-argument one with number
 * 0, scaleBars false and barHeight 0. The five-argument overload renders a bar banner or, if the
 * column is not masked, a simple banner. GetColOrder reports the column index and text for columns
 * that are not masked. SimpleBannerCollection is a typed list of these banners.
 */
using System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [Serializable]
    public class SimpleBanner : Banner
    {
        public int width;
        public LangObj text;
        public bool isScaleGroup;
        private string bgcolor;

        private bool _IsWeighted;
        public int cindex;

        public string BgColor
        {
            // Returns an empty string instead of null when no background colour was given.
            get { return this.bgcolor == null ? string.Empty : this.bgcolor; }
        }

        public bool IsWeighted
        {
            get { return _IsWeighted; }
            set { _IsWeighted = value; }
        }

        public LayoutBox Content { get; set; }

        public SimpleBanner(LangObj text, int width, string backgroundColor, int cindex, int columnMaskId) : this(text, width, backgroundColor, cindex, columnMaskId, false)
        {
        }

        public SimpleBanner(LangObj text, 
            int width, 
            string backgroundColor,
            int cindex, 
            int columnMaskId, 
            bool isScaleGroup) : this(text, width, backgroundColor, cindex, columnMaskId, isScaleGroup, null)
        {
        }

        public SimpleBanner(LangObj text, 
            int width, 
            string backgroundColor,
            int cindex, 
            int columnMaskId, 
            bool isScaleGroup,
            LayoutBox content)
        {
            this.text = text;
            this.width = width;
            this.bgcolor = backgroundColor;
            this.cindex = cindex;
            // columnMaskId is a member inherited from Banner; it is not declared in this class.
            this.columnMaskId = columnMaskId;
            this.isScaleGroup = isScaleGroup;
            Content = content;
        }

        public override void Traverse(ILegacyLayoutRenderer v, bool nested)
        {
            this.Traverse(v, nested, 0);
        }

        public override void Traverse(ILegacyLayoutRenderer v, bool nested, int number)
        {
            this.Traverse(v, nested, number, false, 0);
        }

        public override void Traverse(ILegacyLayoutRenderer v, bool nested, int number, bool scaleBars)
        {
            this.Traverse(v, nested, number, scaleBars, 0);
        }

        public override void Traverse(ILegacyLayoutRenderer v, bool nested, int number, bool scaleBars, int barHeight)
        {
            // The scale-bar branch returns before the mask check, so a bar banner is rendered even
            // when the column is masked.
            if (scaleBars)
            {
                v.BarBanner(this, barHeight);
                return;
            }
            
            if (!IsColumnMasked)
            {
                v.SimpleBanner(this, number);
            }
        }

        public override bool GetColOrder(ArrayList ccols, ArrayList clbls)
        {
            if (!IsColumnMasked)
            {
                // The index and the text are appended together, so the two lists stay in step
                // position by position. The method returns false in every case.
                ccols.Add((object) this.cindex);
                clbls.Add((object) this.text);
            }
            return false;
        }
    }

    /// <summary>
    /// a collection of simple banners
    /// </summary>
    [Serializable]
    public class SimpleBannerCollection : System.Collections.CollectionBase
    {
        public SimpleBanner this[int idx]
        {
            // The getter casts what it reads, so anything other than a SimpleBanner at that
            // position throws InvalidCastException on read.
            [System.Diagnostics.DebuggerStepThrough]
            get { return (SimpleBanner) base.InnerList[idx]; }
            [System.Diagnostics.DebuggerStepThrough]
            set { base.InnerList[idx] = value; }
        }

        public void Add(SimpleBanner simpleBanner)
        {
            base.InnerList.Add(simpleBanner);
        }
    }
}
