namespace Tortebex.Lormenia.SurveyEngine.Common.DataTypes
{
    /// <summary>
    /// Body format of a mail sent from survey script: plain text, HTML, or HTML with a plain text
    /// alternative.
    /// </summary>
    public enum OpenEndMailBodyFormat
    {
        PlainText,

        Html,

        MultipartHtml
    }
}
