/*
 * Prefixes an answer text with its precode and a colon in CATI mode, only when the survey enables
 * it and the precode is non-empty.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DisplayPrecodes
{
    public class CatiDisplayPrecodesStrategy : IDisplayPrecodesStrategy
    {
        public void Apply(StringBuffer stringBuffer, SurveyInfo surveyInfo, String precode)
        {
            if (!String.IsNullOrEmpty(precode) && surveyInfo.DisplayPrecodesInCATI)
            {
                stringBuffer.append(precode + ": ");
            }
        }
    }
}
