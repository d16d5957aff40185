/*
 * Writes touch image upload markup for an SDK ImageUploadQuestion to an IndentedTextWriter, with a
 * flag choosing a thumbnail for the preview.
 */
using System.CodeDom.Compiler;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.ImageUploader
{
	public interface ITouchImageUploadRendererStrategy
	{
		void RenderHtml(ImageUploadQuestion question, IndentedTextWriter w, TouchRenderingContext context, bool useThumbnailForPreview);
	}
}
