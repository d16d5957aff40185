/*
 * Data-free layout part whose traversal only tells the renderer to emit a column separator.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [Serializable]
    public class ColumnSeparator : ILayoutBoxPart
    {
        #region ILayoutBox implementation

        public void Traverse(ILegacyLayoutRenderer v)
        {
            v.ColumnSeparator();
        }
        #endregion
    }
}
