/*
 * Fills the view model for an audio upload question from the stored response and the question's
 * duration limits. It also replaces the validation step so that this question carries no
 * validation rules.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
  public class AudioUploadViewModelBuilder : QuestionViewModelBuilder<AudioUploadViewModel, AudioUploadQuestionModel>
  {
    public AudioUploadViewModelBuilder(AudioUploadQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
      : base(model, pageContext, questionContext, responseReader, resourceReader)
    {
    }

    protected override void BuildContent()
    {
      base.BuildContent();
      ViewModel.AudioId = ResponseReader.GetDisplayValue(Model.Id);
      ViewModel.PreviewUrl = ResponseReader.GetAudioUploadPreview(Model.Id);
      ViewModel.MinDurationInSeconds = Model.MinDurationInSeconds;
      ViewModel.MaxDurationInSeconds = Model.MaxDurationInSeconds;
    }
    protected override void BuildValidation()
    {
      // This assigns an empty array and does not call the base step, so the page gets no client
      // rules for this question, not even a required check.
      ViewModel.ValidationRules = new ValidationViewModel[0];
    }
  }
}
