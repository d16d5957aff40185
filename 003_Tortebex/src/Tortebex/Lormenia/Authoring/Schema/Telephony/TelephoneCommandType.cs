namespace Tortebex.Lormenia.Authoring.Schema.Telephony
{
    public enum TelephoneCommandType
    {
        /// <summary>
        /// Values 3 and 4 are unused. There is no zero member, so default(TelephoneCommandType) is
        /// unnamed.
        /// </summary>
        Dial = 1,
        Hangup = 2,
        AllowIgnoreDialing = 5,
        ExternalTransfer = 6,
        InternalTransfer = 7,
    }
}
