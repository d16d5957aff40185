/*
 * Hands event handlers the page area buffer, fixed at construction, plus a settable Cancel flag
 * for the code that raised the event to read.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    public class RendererEventArgs : EventArgs
    {
        public RendererEventArgs(StringBuffer pageAreaBuffer)
        {
            PageAreaBuffer = pageAreaBuffer;
        }

        public StringBuffer PageAreaBuffer { get; private set; }

        public bool Cancel { get; set; }
    }
}
