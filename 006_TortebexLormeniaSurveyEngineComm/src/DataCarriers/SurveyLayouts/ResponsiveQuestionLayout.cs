/*
 * A question layout with an extra flag for switching its rendering off.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
    [Serializable]
    public class ResponsiveQuestionLayout : QuestionLayout
    {
        public bool DisableRendering { get; set; }
    }
}
