/*
 * Implements IHtmlTemplate with a Render that always returns an empty string, emitting no markup.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
    public class EmptyHtmlTemplate : IHtmlTemplate
    {
        #region Implementation of IHtmlTemplate

        public string Render()
        {
            return string.Empty;
        }

        #endregion
    }
}
