/*
 * Optional exact, minimum and maximum sums as nullable doubles; null leaves that bound unset.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
    [Serializable]
    public class MultiSumModel
    {
        public double? Equal { get; set; }
        public double? Min { get; set; }
        public double? Max { get; set; }
    }
}
