/*
 * Picks a renderer by the element's runtime type: an Info gets an InfoModelRenderer and a Question
 * gets a QuestionModelRenderer, both sharing the given renderer and question factory; any other
 * element throws.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public static class ModelRendererFactory
	{
		public static IVisualElementModelRenderer Create(
			VisualElement visualElement,
			ModelRenderer modelRenderer,
			ModelQuestionFactory modelQuestionFactory)
		{
			var ve = visualElement as Info;
			var veq = visualElement as Question;
			if (ve != null)
			{
				return new InfoModelRenderer(ve, modelRenderer, modelQuestionFactory);
			}
			if (veq != null)
			{
				return new QuestionModelRenderer(veq, modelRenderer, modelQuestionFactory);
			}
			throw new ArgumentException("Invalid visual element type", "visualElement");
		}
	}
}
