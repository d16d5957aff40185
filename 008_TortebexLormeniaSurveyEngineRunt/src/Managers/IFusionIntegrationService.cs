/*
 * Contract for the Fusion integration. It sends reports, pushes the active question and quota
 * changes, and reads the CATI interviewer name, station and appointment time. It also starts and
 * stops voice recording, queues and picks CATI interviews, and transfers calls to IVR. Every
 * member except SendReport takes companyId, usually together with projectId, respondentId or
 * catiInterviewerId.
 */
using System;
using System.Collections.Generic;
using Tortebex.Lormenia.Authoring.FusionIntergration;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public interface IFusionIntegrationService
	{
		void SendReport(FusionReportData fusionReportData);
		void UpdateActiveQuestion(int companyId, string projectId, int catiInterviewerId, string questionId);
		/// <summary>
		/// Quota changes go out as one list of cell statuses for a single project and company.
		/// </summary>
		void UpdateQuota(string projectId, int companyId, List<QuotaCellStatus> cellChangesPerQuota);
		string GetCatiInterviewerName(int companyId, int catiInterviewerId);
		string GetCatiStationId(int companyId, int catiInterviewerId);
		DateTime? GetCatiAppointmentTime(int companyId, string projectId, int respondentId);
		void StopVoiceRecording(int companyId, string projectId, int respondentId, string stopRecordingMode);
		void StartVoiceRecording(string label, int companyId, string projectId, int respondentId);
		void AddRespondentToCati(int companyId, string projectId, int respondentId, int its);
		int GetDialingMode(int companyId, string projectId, int respondentId);
		/// <summary>
		/// Both SetNextCatiInterview variants report their outcome as a bool; the shown code does
		/// not fix what true means.
		/// </summary>
		bool SetNextCatiInterview(int companyId, string projectId, int respondentId, int catiInterviewerId);
		bool SetNextCatiInterviewToPrevious(int companyId, int catiInterviewerId);
		bool IsInboundCall(int companyId, int catiInterviewerId);
		bool IsIvrCall(int companyId, int catiInterviewerId);
		/// <summary>
		/// Searches interviews across the given surveys, narrowed by telephone number, respondent
		/// name and a filter string, for one interviewer.
		/// </summary>
		CatiInterview[] GetCatiInterviews(int companyId, string[] surveyList, string telephoneNumber, string respondentName,
			string filter, int catiInterviewerId);

		CatiInterview[] GetCatiLinkedInterviews(int companyId, int catiInterviewerId);
		void AddToCatiBlacklist(int companyId, string telephoneNumber);
		/// <summary>
		/// Attributes travel as key/value string pairs alongside the target endpoint.
		/// </summary>
		void TransferToIvr(int companyId, string projectId, int respondentId, string endpoint, IEnumerable<KeyValuePair<string, string>> attributes);
		void EnableLiveMonitoring(int companyId, string projectId, int catiInterviewerId);
	}
}
