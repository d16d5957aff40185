/*
 * Renders an audio upload question as an audio preview player next to a file input that accepts
 * audio files. The question counts as uploaded when its AudioId is non-empty, and in that case the
 * root gets an extra modifier class. The preview and duration elements are written empty.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates {
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "v2\Templates\AudioUploadQuestionContentTemplate.t4"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class AudioUploadQuestionContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.AudioUploadViewModel>
    {
#line hidden
        public AudioUploadQuestionContentTemplate(AudioUploadViewModel question) : base(question)
        {
        }

        /// <summary>
        /// Uploaded means AudioId is neither null nor empty. This test alone decides whether the
        /// "cf-media-upload--uploaded" class is added.
        /// </summary>
        private bool IsUploaded()
        {
            return !string.IsNullOrEmpty(Question.AudioId);
        }
        
		/// <summary>
		/// Create the template output
		/// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-media-upload cf-media-upload--audio ");
            
            #line 24 "v2\Templates\AudioUploadQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(!IsUploaded() ? "" : "cf-media-upload--uploaded"));
            
            #line default
            #line hidden
            this.Write("\">\r\n\t<div class=\"cf-media-upload__preview\">\r\n\t\t<audio class=\"cf-audio-player\" src=\"");
            
            #line 26 "v2\Templates\AudioUploadQuestionContentTemplate.t4"
            // The player's source is the view model's PreviewUrl, written as given.
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.PreviewUrl));
            
            #line default
            #line hidden
            this.Write("\"></audio>\r\n\t\t<div class=\"cf-audio-preview\">\r\n\t\t\t<div class=\"cf-audio-preview__icon\"></div>\r\n\t\t\t<span class=\"cf-audio-preview__duration-label\"></span>\r\n\t\t</div>\r\n\t</div>\r\n\t<div class=\"cf-media-upload__controls\">\r\n\t\t<input id=\"");
            
            #line 32 "v2\Templates\AudioUploadQuestionContentTemplate.t4"
            // The file input's id comes from the base class's QuestionInputId, and
            // Question.ReadOnly supplies the read-only attribute text.
            this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId()));
            
            #line default
            #line hidden
            this.Write("\" type=\"file\" class=\"cf-media-upload__input\" accept=\"audio/*\" ");
            
            #line 32 "v2\Templates\AudioUploadQuestionContentTemplate.t4"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" />\r\n\t\t<div class=\"cf-media-upload__upload-button\"></div>\r\n\t</div>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
    
    #line default
    #line hidden
}
