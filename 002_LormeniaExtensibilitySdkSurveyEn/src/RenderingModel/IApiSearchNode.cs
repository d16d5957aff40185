/*
 * Pairs a read-only question id with a settable search Uri.
 */
using System;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface IApiSearchNode
    {
        string QuestionId { get; }

        Uri SearchUrl { get; set; }
    }
}
