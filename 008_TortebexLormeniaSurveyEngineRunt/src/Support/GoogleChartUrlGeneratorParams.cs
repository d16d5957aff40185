/*
 * Bundles the inputs for chart URL generation into one value-type carrier, so callers can fill
 * fields and pass a single argument. Because it is a struct, assignment copies it, but the
 * dictionaries and other reference fields in the copy still point to the same objects.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    #region using
    using System;
    using System.Collections.Generic;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
    #endregion

    public struct GoogleChartUrlGeneratorParams
    {
        /// <summary>
        /// Maps a string to a string; it is null in a default instance, so it must be set before
        /// any consumer calls it.
        /// </summary>
        public Func<string, string> GetResource;
        public int RespondentLanguageId;
        public bool IsSecureConnection;
        public QuestionType QuestionType;
        public bool Preview;
        public IDictionary<string, string> Cols;
        public Info Node;
        public IDictionary<string, string> Rows;
        public ChartGoogleParameters ChartParams;
        public ChartDataSet ChartData;
        public string QuestionText;
    }
}
