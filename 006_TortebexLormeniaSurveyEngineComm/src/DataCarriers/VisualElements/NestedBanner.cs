using System;
using System.Collections;

using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    /// <summary>
    /// Represents a nested banner that consists of a main and nested elements collection.
    /// </summary>
    [Serializable]
    public class NestedBanner : Banner
    {
        private SimpleBannerCollection subs;
        public LangObj main;
        private Dir subDir;

        /// <summary>
        /// A null main label is replaced with an empty LangObj, so main is never null after
        /// construction.
        /// </summary>
        public NestedBanner(LangObj main, Dir subDir, int columnMaskId)
        {
            subs = new SimpleBannerCollection();
            this.main = main ?? new LangObj();
            this.subDir = subDir;
            this.columnMaskId = columnMaskId;
        }

        public SimpleBannerCollection Subs
        {
            get { return subs; }
        }

        /// <summary>
        /// A masked column counts as zero elements, whatever subDir holds.
        /// </summary>
        public int GetNoOfElements()
        {
            if (IsColumnMasked)
                return 0;
            return subDir.CalculatedOrder.Count;
        }

        /// <summary>
        /// Overloaded method for processing columns.
        /// </summary>
        /// <param name="ccols">a numeric value indicates column ids.</param>
        /// <param name="clbls">a string value indicates labels.</param>
        public override bool GetColOrder(ArrayList ccols, ArrayList clbls)
        {
            // Returns true only when the banner is unmasked and has at least one ordered sub, so
            // callers can tell that columns were added.
            bool result = false;
            if (!IsColumnMasked)
            {
                DirEntCollection calculatedOrder = subDir.CalculatedOrder;
                if(calculatedOrder.Count > 0)
                {
                    result = true;
                    foreach(DirEnt ent in calculatedOrder)
                    {
                        // Subs are visited in the computed order, not their stored order;
                        // ent.Index must be a valid index into subs.
                        subs[ent.Index].GetColOrder(ccols, clbls);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Calls the visitor to process the elements of the current banner.
        /// </summary>
        /// <param name="v">a renderer for nested layout.</param>
        /// <param name="nested">if false main else all subs using nested layout.</param>
        public override void Traverse(ILegacyLayoutRenderer v, bool nested)
        {
            Traverse(v, nested, 0);
        }

        /// <summary>
        /// Calls the visitor to process the elements of the current banner.
        /// </summary>
        /// <param name="v">a renderer for nested layout.</param>
        /// <param name="nested">if false main else all subs using nested layout.</param>
        /// <param name="number">additional question number.</param>
        public override void Traverse(ILegacyLayoutRenderer v, bool nested, int number)
        {
            Traverse(v, nested, number, false);
        }

        /// <summary>
        /// Calls the visitor to process the elements of the current banner.
        /// </summary>
        /// <param name="v">a renderer for nested layout.</param>
        /// <param name="nested">if false main else all subs using nested layout.</param>
        /// <param name="number">additional question number.</param>
        public override void Traverse(ILegacyLayoutRenderer v, bool nested, int number, bool scaleBars)
        {
            Traverse(v, nested, number, scaleBars, 0);
        }

        /// <summary>
        /// Calls the visitor to process the elements of the current banner.
        /// </summary>
        /// <param name="v">a renderer for nested layout.</param>
        /// <param name="nested">if false main else all subs using nested layout.</param>
        /// <param name="number">additional question number.</param>
        public override void Traverse(ILegacyLayoutRenderer v, bool nested, int number, bool scaleBars, int barHeight)
        {
            DirEntCollection calculatedOrder = subDir.CalculatedOrder;
            // Nothing is rendered, not even the begin and end calls, when the banner is masked or
            // has no ordered subs.
            if(IsColumnMasked || calculatedOrder.Count <= 0)
                return;

            if(!nested)
                v.NestedBannerMain(this, number);
            else
            {
                if(scaleBars)
                {
                    // With scaleBars set, output appears only when subDir enables scale bars, and
                    // no begin or end wrapper is emitted.
                    if(subDir.ShowScaleBars)
                    {
                        foreach(DirEnt ent in calculatedOrder)
                        {
                            SimpleBanner sub = subs[ent.Index];
                            v.BarBanner(sub, ent.BarHeight);
                        }
                    }
                }
                else
                {
                    // Begin and end wrap the subs so the renderer can open and close one nested
                    // group.
                    v.NestedBannerSubsBegin(this);
                    foreach(DirEnt ent in calculatedOrder)
                    {
                        SimpleBanner sub = subs[ent.Index];
                        v.NestedBanner(sub, number);
                    }
                    v.NestedBannerSubsEnd();
                }
            }
        }
    }
}
