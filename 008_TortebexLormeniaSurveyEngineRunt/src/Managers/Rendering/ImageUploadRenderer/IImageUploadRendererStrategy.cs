/*
 * Desktop image upload rendering in three parts: a per-request check for the YUI control, the
 * control's script written to a ready-script builder, and the HTML written to an output builder.
 * Both rendering parts take cameraOnly.
 */
using System;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ImageUploadRenderer
{
	public interface IImageUploadRendererStrategy
	{
		bool IsImageUploadYuiControlEnabled(IFormInfo requestInfo);
		void RenderYuiControl(Uri baseUri,string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder, bool cameraOnly);
		void RenderHtml(string elementId, string elementValue, string secureImageUrl, StringBuilder bufferout, bool cameraOnly);
	}
}
