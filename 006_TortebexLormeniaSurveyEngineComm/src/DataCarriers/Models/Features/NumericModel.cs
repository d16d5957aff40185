using System;
using Tortebex.Framework;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
    [Serializable]
    public class NumericModel
    {
        /// <summary>
        /// Null leaves the numeric range open on that side.
        /// </summary>
        public double? Min { get; set; }
        
        public double? Max { get; set; }
        
        // filled and used for Native, Dimensions contains similar value, but always calculates
        public int Precision { get; set; }
        
        // filled and used for Native, Dimensions contains similar value, but always calculates
        public int Scale { get; set; }
    }
}
