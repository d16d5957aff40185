/*
 * Keys for activity arguments: ActivityType and ShowWelcomeModal.
 */
namespace com.lormenia.selfcompapp
{
    public static class ActivityArgument
    {
        public const string ActivityType = "ActivityType";
        public const string ShowWelcomModal = "ShowWelcomeModal";
    }
}
