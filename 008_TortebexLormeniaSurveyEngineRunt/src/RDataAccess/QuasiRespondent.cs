/*
 * Fills the IRespondent role with an object that holds no respondent data of its own. Every method
 * is a no-op or returns null or false, and Close and Dispose release nothing.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess
{
	public class QuasiRespondent: IRespondent, IDisposable
	{
		/// <summary>
		/// Ignores all its flags; calling it changes no state.
		/// </summary>
		public void Initialize(bool unlimited, bool isInRdgMode, bool login, bool singleSignOn, bool onlyUserId, bool externalRespondent) {}

		public string GetRespondentValue(string field)
		{
			return null;
		}

		public void SetRespondentValue(string field, string val) {}
		public void SetRespondentValue(string field, DateTime? val) {}
		public void OverrideDefaultLangId() {}

		public bool IsPanelist()
		{
			return false;
		}

		public void InitializeSpecificRespondent(int? i, string s) {}

		/// <summary>
		/// Properties with private setters are never assigned in this class, so they keep their
		/// defaults of false, 0 or null.
		/// </summary>
		public bool IsRightToLeftLanguage { get; private set; }

		public DateTime? FirstEmailedDate
		{
			get { return null; }
		}

		public string GetFormattedPanelPageReturnUrl()
		{
			return null;
		}

		public void Close() {}

		public void Dispose() {}

		#region Properties

		public string PanelId { get; private set; }
		public int PanelistId { get; private set; }
		public string CommunityPanelistId { get; private set; }
		public string JobNumber { get; private set; }
		public string EncodingDir { get; private set; }
		/// <summary>
		/// Properties with public setters just store whatever callers assign, with no checks.
		/// </summary>
		public int LanguageId { get; set; }
		public string PanelPageReturnUrl { get; private set; }
		public int? RespondentId { get; private set; }
		public string Sid { get; private set; }
		public string ExternalUserId { get; private set; }

		#endregion

		#region Additional respondent field

		public string CompanyAesKey { get; set; }

		#endregion

		#region Cati and Capi fields

		public string RespondentName { get; set; }
		public string TelephoneNumber { get; set; }
		public string ExtensionNumber { get; set; }
		public DateTime? LastInterviewStart { get; set; }
		public int? LastChannelId { get; set; }
		public int? TimeZoneId { get; set; }
		public int? DialType { get; set; }
		public int? DialStatus { get; set; }
		public int? DialMode { get; set; }
		public int? CallAttemptCount { get; set; }
		public int? TotalAttempts { get; set; }
		public int? TotalDuration { get; set; }
		public int? CatiInterviewerId { get; set; }
		public int FailedLoginAttempts { get; set; }

		#endregion

		#region Capi only field
		public int? CapiInterviewerId { get; set; }

		#endregion
	}
}
