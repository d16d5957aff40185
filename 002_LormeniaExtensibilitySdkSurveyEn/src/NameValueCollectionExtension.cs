/*
 * Copies the answer values of a rendered survey page into a NameValueCollection, as name/value
 * pairs keyed by each field's or answer's Key. System fields are written first, then each question
 * in page order. Composite Grid3D questions are handled by recursing into their nested questions.
 * Every write goes through the indexer, which replaces any value already stored for that key, so
 * when a key repeats, the last write wins.
 */
using System.Collections.Specialized;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;

namespace Lormenia.Extensibility.Sdk.SurveyEngine
{
    public static class NameValueCollectionExtension
    {
        public static void PopulateWithSurveyPageValues(this NameValueCollection form, Page surveyPage)
        {
            foreach (var systemField in surveyPage.SystemFields)
            {
                form[systemField.Key] = systemField.Value;
            }

            foreach (var question in surveyPage.Questions)
            {
                PopulateFromQuestion(form, question);
            }
        }

        /// <summary>
        /// Chooses the concrete question class from QuestionType and casts to it. A question object
        /// that does not match its QuestionType raises InvalidCastException, and types not listed
        /// in the switch write nothing.
        /// </summary>
        private static void PopulateFromQuestion(NameValueCollection form, Question question)
        {
            var qType = question.QuestionType;

            switch (qType)
            {
                case QuestionType.Single:
                    var sq = ((SingleQuestion) question);
                    form[sq.Key] = sq.Value;
                    break;
                case QuestionType.Open:
                case QuestionType.Date:
                case QuestionType.Numeric:
                    var oq = ((OpenQuestion) question);
                    form[oq.Key] = oq.Value;
                    break;
                case QuestionType.Geolocation:
                    // Value is built from Latitude and Longitude, so 59.9 and 10.7 are written as
                    // "59.9 10.7".
                    var geolocationQuestion = ((GeolocationQuestion) question);
                    form[geolocationQuestion.Key] = geolocationQuestion.Value;
                    break;
                case QuestionType.Multi:
                case QuestionType.OpenTextList:
                case QuestionType.NumericList:
                case QuestionType.Ranking:
                case QuestionType.SearchableMulti:
                case QuestionType.Grid:
                case QuestionType.GridRanking:
                    var qwa = ((QuestionWithAnswers) question);
                    foreach (var a in qwa.Answers)
                    {
                        // Only selected answers are written, each under its own key; an unselected
                        // answer leaves any value already in the form untouched.
                        if (!a.Selected)
                            continue;
                        form[a.Key] = a.Value;
                    }
                    break;
                case QuestionType.Hierarchy:
                    var h = ((HierarchyQuestion) question);
                    form[h.Key] = h.Value;
                    break;
                case QuestionType.Grid3D:
                    var g3d = ((Grid3DQuestion) question);
                    foreach (var q in g3d.Questions)
                    {
                        PopulateFromQuestion(form, q);
                    }
                    break;
            }
        }
    }
}
