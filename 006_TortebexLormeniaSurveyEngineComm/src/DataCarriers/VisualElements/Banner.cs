/*
 * Abstract base for banners that a legacy layout renderer walks through overloads adding nesting,
 * numbering, bar scaling and bar height, and that report column order into caller-supplied lists.
 * It also keeps a right-side flag and a column mask condition id.
 */
#region

using System;
using System.Collections;

#endregion

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [Serializable]
    public abstract class Banner
    {
        #region Implementation

        protected int columnMaskId;

        #endregion
        private bool rightBanner = false;

        #region Interface

        public abstract void Traverse(ILegacyLayoutRenderer v, Boolean nested);
        public abstract void Traverse(ILegacyLayoutRenderer v, Boolean nested, int number);
        public abstract void Traverse(ILegacyLayoutRenderer v, Boolean nested, int number, Boolean scaleBars);
        public abstract void Traverse(ILegacyLayoutRenderer v, Boolean nested, int number, Boolean scaleBars, int barHeight);
        public abstract Boolean GetColOrder(ArrayList ccols, ArrayList clbls);

        public bool RightBanner
        {
            get
            {
                return rightBanner;
            }
            set
            {
                rightBanner = value;
            }
        }

        public bool IsColumnMasked
        {
            // A zero id means no mask, so the condition is evaluated only for a nonzero id, and
            // the banner counts as masked when that condition evaluates false.
            get { return columnMaskId!=0  && !RuntimeContextProvider.CurrentContext.EvalCondition(columnMaskId);}
        }
        #endregion

    }
}
