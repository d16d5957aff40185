namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Body format of a survey e-mail as passed to SendMail: a single-part mail goes as plain
    /// text or as HTML, a multipart mail carries the HTML body as an alternate view.
    /// </summary>
    public static class SendMessageAsValues
    {
        public const int PlainText = 0;
        public const int Html = 1;
        public const int Multipart = 2;
    }
}
