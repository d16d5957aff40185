/*
 * Contract for reviewing mode: it reports the mode, checks for open-end content, and can be reset.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IReviewingManager
    {
        bool ContainsOpenEnd(VarCol vc);
        bool IsInReviewingMode { get; }
        /// <summary>
        /// Returns a bool for each open type and value pair.
        /// </summary>
        bool DisableDueToReviewingMode(OpenType openType, string val);
        bool OpenEndQuestionOnPageDetected { get; }
        void Reset();
        bool IsCaptureOrderInReviewingMode(Declarator decl);
    }
}
