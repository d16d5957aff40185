/*
 * Reports reviewing mode as never active: each check returns false and Reset does nothing.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;


namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyReviewingManager : IReviewingManager
    {
        public bool ContainsOpenEnd(VarCol vc)
        {
            return false;
        }

        public bool IsInReviewingMode
        {
            get
            {
                return false;
            }
        }

        public bool DisableDueToReviewingMode(OpenType openType, string val)
        {
            return false;
        }

        /// <summary>
        /// Never assigned inside this class, so it stays false, and Reset has nothing to clear.
        /// </summary>
        public bool OpenEndQuestionOnPageDetected { get; private set; }
        public void Reset()
        {

        }

        public bool IsCaptureOrderInReviewingMode(Declarator decl)
        {
            return false;
        }
    }
}
