/*
 * TriggerTargets string sequence; QuestionWithAnswers implements it and omits null.
 */
using System.Collections.Generic;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface ITriggerQuestion
    {
        IEnumerable<string> TriggerTargets { get; set; }
    }
}
