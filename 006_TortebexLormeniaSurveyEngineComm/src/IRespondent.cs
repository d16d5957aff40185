/*
 * Holds the respondent behind a survey session and is IDisposable. Initialize takes six flags, and
 * InitializeSpecificRespondent takes a nullable int and a string. Respondent fields are read and
 * written as strings, with a separate setter for nullable DateTime values. Many CATI and dialing
 * values are nullable ints with setters.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IRespondent : IDisposable
    {
        void Initialize(bool unlimited, bool isInRdgMode, bool login, bool singleSignOn, bool onlyUserId, bool externalRespondent);
        string GetRespondentValue(string field);
        void SetRespondentValue(string field, string val);
        void SetRespondentValue(string field, DateTime? val);
        void OverrideDefaultLangId();
        bool IsPanelist();

        string PanelId { get; }
        int PanelistId { get; }

        string CommunityPanelistId { get; }
        string JobNumber { get; }
        string EncodingDir { get; }
        /// <summary>
        /// Close is declared as its own member, separate from Dispose inherited from IDisposable.
        /// </summary>
        void Close();

        int LanguageId { get; set; }
        string PanelPageReturnUrl { get; }
        string GetFormattedPanelPageReturnUrl();

        /// <summary>
        /// RespondentId is nullable, so code must handle a missing ID, while PanelistId is a plain
        /// int.
        /// </summary>
        int? RespondentId { get; }
        string Sid { get; }

        string ExternalUserId { get; }
        string CompanyAesKey { get; set; }

        string RespondentName { get; set; }
        string TelephoneNumber { get; set; }
        string ExtensionNumber { get; set; }
        DateTime? LastInterviewStart { get; set; }

        int? LastChannelId { get; set; }

        int? TimeZoneId { get; set; }
        int? DialType { get; set; }
        int? DialStatus { get; set; }
        int? DialMode { get; set; }
        int? CallAttemptCount { get; set; }
        int? TotalAttempts { get; set; }
        int? TotalDuration { get; set; }

        int? CatiInterviewerId { get; set; }
        int FailedLoginAttempts { get; set; }

        void InitializeSpecificRespondent(int? i, string s);
        bool IsRightToLeftLanguage { get; }
        DateTime? FirstEmailedDate { get; }

        int? CapiInterviewerId { get; set; }
    }
}
