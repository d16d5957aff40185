/*
 * Keys for message parameters. Only BooleanResult is pinned, to 0; the rest count up from it, so
 * inserting a member would shift every later value.
 */
namespace CoreLibrary.App
{
    public enum MessageParamKey
    {
        // DO NOT reorder or change values
        BooleanResult = 0,
        ProjectId,
        RespondentId,
        ServerInfoId,
        DeepLinkFailType,
        DeepLinkStage,
        ServerHost,
        SelfCompletionToken,
        AdditionalProgress,
        ProgressStep,
        ShowTimeoutModal,
        ShowMandatoryAppUpdateRequiredModal,
        NotificationId,
        SurveyEntryId,
    }
}
