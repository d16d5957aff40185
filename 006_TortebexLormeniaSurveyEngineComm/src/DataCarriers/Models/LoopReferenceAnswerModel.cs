/*
 * Answer model that also records a loop name, fixed at construction because LoopName has only a
 * getter.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    [Serializable()]
    public class LoopReferenceAnswerModel : AnswerModel
    {
        public string LoopName { get; }

        public LoopReferenceAnswerModel(string loopName)
        {
            LoopName = loopName;
        }
    }
}
