/*
 * Builds the image upload question's view model. It combines the stored image id and its preview
 * from the response reader with the camera-only option and the page-wide size limits.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class ImageUploadViewModelBuilder : QuestionViewModelBuilder<ImageUploadViewModel, ImageUploadQuestionModel>
	{
		public ImageUploadViewModelBuilder(ImageUploadQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		protected override void BuildContent()
		{
			base.BuildContent();
			ViewModel.ImageId = ResponseReader.GetDisplayValue(Model.Id);
			// The preview is looked up by question id, separately from the stored image id on the
			// line above.
			ViewModel.ImagePreviewUrl = ResponseReader.GetImageUploadPreview(Model.Id);
			ViewModel.CameraOnly = Model.CamerOnly;
			// The file size and dimension limits come from the page's ImageUploadSettings, not
			// from the question model, so every upload question on the page shares them.
			ViewModel.MaxImageFileSize = PageContext.ImageUploadSettings.MaxImageFileSize;
			ViewModel.MaxImageWidth = PageContext.ImageUploadSettings.MaxImageWidth;
			ViewModel.MaxImageHeight = PageContext.ImageUploadSettings.MaxImageHeight;
		}

		protected override void BuildValidation()
		{
			// An empty array, rather than null, gives the view a rule list with no entries.
			ViewModel.ValidationRules = new ValidationViewModel[0];
		}
	}
}
