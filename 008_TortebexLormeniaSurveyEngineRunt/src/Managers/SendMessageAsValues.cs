namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Body format of a survey e-mail as passed to SendMail and stored with the e-mail for upload:
    /// the same numbers as the uploaded e-mail's body format (HTML, Text, Both).
    /// </summary>
    public static class SendMessageAsValues
    {
        public const int Html = 0;
        public const int PlainText = 1;
        public const int Multipart = 2;
    }
}
