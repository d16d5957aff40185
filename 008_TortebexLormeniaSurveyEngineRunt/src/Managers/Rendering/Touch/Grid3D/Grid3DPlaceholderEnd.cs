/*
 * Closes the div opened by Grid3DPlaceholderStart, writing the tag before lowering the indent so
 * both tags share a level; the two must pair.
 */
using System.CodeDom.Compiler;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Grid3D
{
    internal class Grid3DPlaceholderEnd : Question, IGrid3DComponent
    {
        public void RenderComponent(IndentedTextWriter w, IGrid3DRenderingContext context)
        {
            w.WriteLine("</div> <!-- end 3dgrid placeholder -->");
            w.Indent--;
        }
    }
}
