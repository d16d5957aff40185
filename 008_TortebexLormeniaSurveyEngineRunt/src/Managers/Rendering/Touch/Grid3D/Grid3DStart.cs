/*
 * Marks the start of a 3D grid: it writes nothing and stores its own question id as
 * CurrentGrid3DId until Grid3DEnd clears it.
 */
using System.CodeDom.Compiler;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Grid3D
{
    internal class Grid3DStart : Question, IGrid3DComponent
    {
        public void RenderComponent(IndentedTextWriter w, IGrid3DRenderingContext context)
        {
            context.CurrentGrid3DId = QuestionId;
        }
    }
}
