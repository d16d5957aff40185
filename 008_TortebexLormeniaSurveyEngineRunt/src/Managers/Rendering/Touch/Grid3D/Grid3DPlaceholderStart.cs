/*
 * Opens a 3D grid placeholder div, raising the indent first so it lines up with
 * Grid3DPlaceholderEnd's closing tag; the question id fills the element id and data-questionid.
 */
using System.CodeDom.Compiler;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Grid3D
{
    internal class Grid3DPlaceholderStart : Question, IGrid3DComponent
    {
        public void RenderComponent(IndentedTextWriter w, IGrid3DRenderingContext context)
        {
            w.Indent++;
            w.WriteLine("<div id=\"{0}_placeholder\" data-questionid=\"{0}\" class=\"dq-placeholder\">", QuestionId);
        }
    }
}
