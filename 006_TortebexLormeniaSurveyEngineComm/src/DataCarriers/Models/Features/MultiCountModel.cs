/*
 * Optional exact, minimum and maximum counts as nullable integers; null leaves that bound unset.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
    [Serializable]
    public class MultiCountModel
    {
        public int? Equal { get; set; }
        public int? Min { get; set; }
        public int? Max { get; set; }
    }
}
