/*
 * Builds identifier strings, grouped by screen in nested static classes. Fixed ids are constants.
 * Per-survey ids on the survey list come from methods that append the survey entry id, so each row
 * gets a distinct id. Every value starts with a screen prefix such as surveylist_ or settings_.
 * The two language list ids hold a literal {lang} placeholder.
 */
namespace SelfCompApp.Core
{
    public static class Automation
    {
        public static class SurveyList
        {
            public const string BtnSettings = "surveylist_btn_settings";
            public const string BtnSync = "surveylist_btn_sync";
            public const string BtnMenu = "surveylist_btn_menu";

            public const string BtnStartDefault = "surveylist_btn_startdefault";
            /// <summary>
            /// Appends the entry id to a fixed prefix; entry 42 gives surveylist_btn_start_42. Ids
            /// for different entries differ only in that number.
            /// </summary>
            public static string BtnStart(int surveyEntryId)
            {
                return $"surveylist_btn_start_{surveyEntryId}";
            }
            /// <summary>
            /// Same pattern with a remove prefix; entry 7 gives surveylist_btn_remove_7.
            /// </summary>
            public static string BtnRemove(int surveyEntryId)
            {
                return $"surveylist_btn_remove_{surveyEntryId}";
            }
            public static string BtnResume(int surveyEntryId)
            {
                return $"surveylist_btn_resume_{surveyEntryId}";
            }
            /// <summary>
            /// The int is formatted as is, so an entry id of -1 would give
            /// surveylist_btn_download_-1.
            /// </summary>
            public static string BtnDownload(int surveyEntryId)
            {
                return $"surveylist_btn_download_{surveyEntryId}";
            }

            /// <summary>
            /// Label ids follow the same scheme, with lbl in place of btn; entry 5 gives
            /// surveylist_lbl_title_5.
            /// </summary>
            public static string LblTitle(int surveyEntryId)
            {
                return $"surveylist_lbl_title_{surveyEntryId}";
            }
            public static string LblDescription(int surveyEntryId)
            {
                return $"surveylist_lbl_description_{surveyEntryId}";
            }
            public static string LblCompleted(int surveyEntryId)
            {
                return $"surveylist_lbl_completed_{surveyEntryId}";
            }
            /// <summary>
            /// Shares the surveylist_lbl_completed_ start with LblCompleted. For entry 5 the two
            /// ids differ only in the tail: count_5 versus 5.
            /// </summary>
            public static string LblCompletedCount(int surveyEntryId)
            {
                return $"surveylist_lbl_completed_count_{surveyEntryId}";
            }
            public static string LblSurveyStatus(int surveyEntryId)
            {
                return $"surveylist_lbl_surveystatus_{surveyEntryId}";
            }

            /// <summary>
            /// A constant rather than a per-entry id: the list has a single placeholder id.
            /// </summary>
            public const string LblPlaceholder = "surveylist_lbl_placeholder";
        }

        /// <summary>
        /// Fixed ids for the yes and no choices of the confirm dialog.
        /// </summary>
        public static class ConfirmDialog
        {
            public const string BtnNo = "confirmdialog_btn_no";
            public const string BtnYes = "confirmdialog_btn_yes";
        }

        /// <summary>
        /// Debug overlay ids spell out words such as button and action instead of btn.
        /// </summary>
        public static class DebugOverlay
        {
            public const string BtnDebugOverlay = "debug_overlay_button";

            public const string LblDebugContext = "debug_overlay_context";

            public const string BtnActionQuery = "debug_overlay_action_query";
            public const string BtnActionWeb = "debug_overlay_action_web";
        }

        public static class DeepLink
        {
            public const string LblLoading = "deeplink_lbl_loading";
        }

        /// <summary>
        /// Developer option ids share the devoption_ prefix with QueryPadDevOption and
        /// WebViewPageDevOption.
        /// </summary>
        public static class DeveloperOption
        {
            public const string BtnSystemLog = "devoption_btn_systemlog";
        }

        public static class ImageUploadDialog
        {
            public const string BtnTakePhoto = "imageuploaddialog_btn_takephoto";
            public const string BtnChoosePhoto = "imageuploaddialog_btn_choosephoto";
        }

        public static class InfoDialog
        {
            public const string BtnOk = "infodialog_btn_ok";
        }

        /// <summary>
        /// Password dialog ids use txt for the input field, next to btn for its two buttons.
        /// </summary>
        public static class PasswordDialog
        {
            public const string BtnCancel = "passworddialog_btn_cancel";
            public const string BtnSubmit = "passworddialog_btn_submit";
            public const string TxtPassword = "passworddialog_txt_password";
        }

        /// <summary>
        /// Query pad ids are prefixed devoption_querypad_. The txt ids cover the query text,
        /// arguments, fields and result.
        /// </summary>
        public static class QueryPadDevOption
        {
            public const string BtnQuery = "devoption_querypad_btn_query";
            public const string BtnClear = "devoption_querypad_btn_clear";
            public const string BtnClose = "devoption_querypad_btn_close";

            public const string QueryText = "devoption_querypad_txt_query";
            public const string QueryArgs = "devoption_querypad_txt_args";
            public const string QueryFields = "devoption_querypad_txt_fields";
            public const string QueryResult = "devoption_querypad_txt_result";
        }

        public static class Settings
        {
            public const string BtnLanguage = "settings_btn_language";
            public const string BtnAttribution = "settings_btn_attribution";
            public const string BtnPrivayPolicy = "settings_btn_privacy_policy";
            public const string BtnTermsAndConditions = "settings_btn_terms_and_conditions";
            public const string BtnInformation = "settings_btn_information";
            public const string BtnHome = "settings_btn_home";
            public const string BtnDeveloperOption = "settings_btn_devoption";
            public const string BtnContactSupport = "settings_btn_contact_support";
            public const string BtnDevice = "settings_btn_device";

            public const string InfoVersion = "settings_info_version";

            /// <summary>
            /// {lang} is plain text in an ordinary constant, not interpolation. It must be replaced
            /// by string replacement to get a per-language id, for example
            /// settings_list_item_language_en.
            /// </summary>
            public const string ListItemLanguage = "settings_list_item_language_{lang}";
            /// <summary>
            /// The selected variant adds _selected after the {lang} part, so the same replacement
            /// yields settings_list_item_language_en_selected.
            /// </summary>
            public const string ListItemLanguageSelected = "settings_list_item_language_{lang}_selected";
        }

        public static class SoftwareAttribution
        {
            public const string LblContent = "software_lbl_content";
        }

        public static class Survey
        {
            public const string BtnMenu = "survey_btn_menu";
            public const string BtnHome = "survey_btn_home";
            public const string BtnDiscard = "survey_btn_discard";
        }

        public static class TimerDialog
        {
            public const string BtnYes = "timerdialog_btn_yes";
        }

        /// <summary>
        /// Id for the search bar on the developer web view page.
        /// </summary>
        public static class WebViewPageDevOption
        {
            public const string WebViewSearchBar = "devoption_webview_search_bar";
        }
    }
}
