/*
 * Carries the question id and loop context for a code capture event.
 */
using System;

namespace Lormenia.SurveyEngine.Mobile
{
    public class CodeCaptureEventArgs : EventArgs
    {
        public string QuestionId { get; set; }
        public string LoopContext { get; set; }
    }
}
