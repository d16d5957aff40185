/*
 * Implements the precode strategy by writing nothing, so answer texts appear without precodes.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DisplayPrecodes
{
    public class NoDisplayPrecodesStrategy : IDisplayPrecodesStrategy
    {
        public void Apply(StringBuffer stringBuffer, SurveyInfo surveyInfo, String precode)
        {
        }
    }
}
