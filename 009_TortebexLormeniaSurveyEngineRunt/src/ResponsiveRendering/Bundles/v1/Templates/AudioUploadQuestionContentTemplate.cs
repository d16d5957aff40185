/*
 * Renders an audio upload control: a preview area with an audio element whose source is
 * Question.PreviewUrl, and a file input restricted by its accept attribute to audio types. The
 * outer div gets cf-media-upload--uploaded only when IsUploaded finds a non-empty
 * Question.AudioId, so styling can tell the empty state from the uploaded one.
 */
#pragma warning disable 0162 // disable "Unreachable code detected" warnings in generated code

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class AudioUploadQuestionContentTemplate : QuestionContentTemplate<AudioUploadViewModel>
    {
        public AudioUploadQuestionContentTemplate(AudioUploadViewModel question) : base(question)
        {
        }

        /// <summary>
        /// Null and empty AudioId count as not uploaded; a whitespace-only id counts as uploaded.
        /// </summary>
        private bool IsUploaded()
	    {
	    	return !string.IsNullOrEmpty(Question.AudioId);
	    }

        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-media-upload cf-media-upload--audio ");
            this.Write(this.ToStringHelper.ToStringWithCulture( !IsUploaded() ? "" : "cf-media-upload--uploaded" ));
            this.Write("\">\r\n\t<div class=\"cf-media-upload__preview\">\r\n\t\t<audio class=\"cf-audio-player\" src=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.PreviewUrl));
            this.Write("\"></audio>\r\n\t\t<div class=\"cf-audio-preview\">\r\n\t\t\t<div class=\"cf-audio-preview__icon\"></div>\r\n\t\t\t<span class=\"cf-audio-preview__duration-label\"></span>\r\n\t\t</div>\r\n\t</div>\r\n\t<div class=\"cf-media-upload__controls\">\r\n\t\t<input id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId()));
            this.Write("\" type=\"file\" class=\"cf-media-upload__input\" accept=\"audio/*\" ");
            // ReadOnly's output goes inside the input tag as raw attribute text.
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            this.Write(" />\r\n\t\t<div class=\"cf-media-upload__upload-button\"></div>\r\n\t</div>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
#pragma warning restore 0162
