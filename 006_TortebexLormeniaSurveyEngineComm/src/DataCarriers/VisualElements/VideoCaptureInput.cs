/*
 * Represents a video capture input with minimum and maximum durations in seconds. Traverse passes
 * the element to the renderer's VideoCaptureInputProcess.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [Serializable]
    public class VideoCaptureInput : Input
    {
        public int MinDurationInSeconds { get; set; }

        public int MaxDurationInSeconds { get; set; }

        public VideoCaptureInput(Declarator decl, string id, int minDurationInSeconds, int maxDurationInSeconds)
            : base(decl, id)
        {
            // Both durations are stored as passed. They are not compared with each other or
            // range-checked here.
            MinDurationInSeconds = minDurationInSeconds;
            MaxDurationInSeconds = maxDurationInSeconds;
        }

        public override void Traverse(ILegacyLayoutRenderer v)
        {
            v.VideoCaptureInputProcess(this);
        }
    }
}
