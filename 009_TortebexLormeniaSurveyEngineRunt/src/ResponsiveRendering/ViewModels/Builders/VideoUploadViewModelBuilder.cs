/*
 * Builds the view model for a video upload question. It runs the base content steps, then adds the
 * recorded video id, its preview URL and the duration limits from the question model.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
    public class VideoUploadViewModelBuilder : QuestionViewModelBuilder<VideoUploadViewModel, VideoUploadQuestionModel>
    {
        public VideoUploadViewModelBuilder(VideoUploadQuestionModel model, PageContext pageContext,
            QuestionContext questionContext, IResponseReader responseReader,
            IResourceMessageReader resourceReader) : base(model, pageContext, questionContext, responseReader,
            resourceReader)
        {
        }

        protected override void BuildContent()
        {
            base.BuildContent();

            // The video id and preview are read from the current responses by question id, while
            // the duration limits are copied straight from the model.
            ViewModel.VideoId = ResponseReader.GetDisplayValue(Model.Id);
            ViewModel.PreviewUrl = ResponseReader.GetVideoUploadPreview(Model.Id);
            ViewModel.MinDurationInSeconds = Model.MinDurationInSeconds;
            ViewModel.MaxDurationInSeconds = Model.MaxDurationInSeconds;
        }

        protected override void BuildValidation()
        {
            // Overrides the base validation step with an empty, non-null rule array, so this
            // question carries no validation rules.
            ViewModel.ValidationRules = new Validation.ValidationViewModel[0];
        }
    }
}
