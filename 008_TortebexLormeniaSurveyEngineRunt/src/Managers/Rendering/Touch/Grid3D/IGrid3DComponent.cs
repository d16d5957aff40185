/*
 * Internal contract for a component written to an IndentedTextWriter using the 3D grid rendering
 * context.
 */
using System.CodeDom.Compiler;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Grid3D
{
	interface IGrid3DComponent
	{
		void RenderComponent(IndentedTextWriter w, IGrid3DRenderingContext context);
	}
}
