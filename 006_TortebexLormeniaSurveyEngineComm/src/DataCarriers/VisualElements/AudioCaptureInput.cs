/*
 * Carries an audio capture input's minimum and maximum recording length in seconds and, on
 * traversal, hands itself to the legacy layout renderer's audio-capture handler.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [Serializable]
    public class AudioCaptureInput : Input
    {
        public int MinDurationInSeconds { get; set; }
        public int MaxDurationInSeconds { get; set; }

        /// <summary>
        /// Both bounds are stored unchanged, so their range and order are up to the caller.
        /// </summary>
        public AudioCaptureInput(Common.Declarator decl, String id, int minDurationInSeconds, int maxDurationInSeconds) : base(decl, id)
        {
            MinDurationInSeconds = minDurationInSeconds;
            MaxDurationInSeconds = maxDurationInSeconds;
        }

        public override void Traverse(ILegacyLayoutRenderer v)
        {
            v.AudioCaptureInputProcess(this);
        }
    }
}
