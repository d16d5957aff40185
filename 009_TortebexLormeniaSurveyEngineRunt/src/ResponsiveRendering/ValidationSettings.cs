/*
 * Two independent flags: one for required validation and one for other-answer validation.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
    public class ValidationSettings
    {
        public bool ValidateRequired { get; set; }
        public bool ValidateOther { get; set; }
    }
}
