/*
 * Marks the end of a 3D grid: it writes no markup and only clears CurrentGrid3DId, so later
 * components count as outside any grid.
 */
using System.CodeDom.Compiler;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Grid3D
{
    internal class Grid3DEnd : Question, IGrid3DComponent
    {
        public void RenderComponent(IndentedTextWriter w, IGrid3DRenderingContext context)
        {
            context.CurrentGrid3DId = null;    // We are out of 3D grid now
        }
    }
}
