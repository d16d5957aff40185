/*
 * Chooses the masking implementation for a visual element. It uses the model-driven MaskingHelper
 * when the model carries the needed orders. Otherwise it logs the fallback and returns
 * MaskingHelperLegacy, which reads orders from the input layout.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
	public class MaskingHelperFactory
	{
		public IMaskingHelper GetMaskingHelper(VisualElement visualElement)
		{
			var model = visualElement?.Model;

			// Any one failing check sends the element to the legacy helper. The checks are a null
			// model, a Grid3D model without QuestionMaskIds, a grid without ScalesDir, or a
			// question without AnswersDir.
			if (model == null
			    || (model is Grid3DQuestionModel grid3DModel && grid3DModel.QuestionMaskIds == null)
			    || (model is GridQuestionModel gridModel && gridModel.ScalesDir == null)
			    || (model is QuestionWithAnswersModel questionModel && questionModel.AnswersDir == null))
			{
				// The null-conditional chain means the logged ProjectId may be null when no
				// context or request info exists.
				var projectId = RuntimeContextProvider.CurrentContext?.RequestInfo?.ProjectId;
				Locator.GetService<ISurveyEngineLogger>("").LogInfo("Legacy InputLayout usage for masking in Responsive",
					new Dictionary<string, string>
					{
						["ProjectId"] = projectId
					});

				return new MaskingHelperLegacy(visualElement);
			}

			return new MaskingHelper();
		}
	}
}
