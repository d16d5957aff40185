/*
 * Telephony commands with explicit values 1 to 16, skipping 3 and 4. No member is 0, so a default
 * value has no name.
 */
namespace Tortebex.Lormenia.Authoring.Schema.Telephony
{
    public enum TelephoneCommandType
    {
        Dial = 1,
        Hangup = 2,
        AllowIgnoreDialing = 5,
        ExternalTransfer = 6,
        InternalTransfer = 7,
        DiallingDone = 8,
        BeginDialling = 9,
        HandoverControlToAPhone = 10,
        TakeControlFromPhone = 11,
        HandOverToAnAgent = 12,
        Dialout = 13,
        Shutdown = 14,
        Text = 15,
        Transfer = 16,
    }
}
