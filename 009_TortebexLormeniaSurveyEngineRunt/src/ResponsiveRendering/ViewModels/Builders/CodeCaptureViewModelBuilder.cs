/*
 * Fills a code capture question's view model with the stored value and the camera and grid layout
 * settings. The only validation rule it can get is the required-input rule.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
  public class CodeCaptureViewModelBuilder : QuestionViewModelBuilder<CodeCaptureViewModel, CodeCaptureQuestionModel>
  {
    public CodeCaptureViewModelBuilder(CodeCaptureQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
      : base(model, pageContext, questionContext, responseReader, resourceReader)
    {
    }

    protected override void BuildContent()
    {
      base.BuildContent();

      ViewModel.Value = ResponseReader.GetDisplayValue(Model.Id);

      ViewModel.CameraOnly = Model.CameraOnly;
      ViewModel.Rows = Model.Rows;
      ViewModel.Columns = Model.Columns;
    }

    protected override void BuildValidation()
    {
      // This uses the open-input required message rather than the plain required one. It is added
      // only when the settings enable required checks and the view model is marked required;
      // otherwise the list stays empty.
      ViewModel.ValidationRules = ValidationBuilder
        .ValidateInputRequired(ViewModel)
        .Build();
    }
  }
}
