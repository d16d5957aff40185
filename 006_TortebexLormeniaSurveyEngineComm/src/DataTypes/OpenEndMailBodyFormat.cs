namespace Tortebex.Lormenia.SurveyEngine.Common.DataTypes
{
    /// <summary>
    /// Body format of a mail sent from survey script: HTML, plain text, or HTML with a plain text
    /// alternative, numbered as the e-mail body formats the app uploads.
    /// </summary>
    public enum OpenEndMailBodyFormat
    {
        Html,

        PlainText,

        MultipartHtml
    }
}
