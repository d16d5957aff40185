/*
 * Declares the calls the survey engine makes to an enterprise service, and every one of them takes
 * a company id. They cover quota cell notifications, CATI interviewer and station lookups,
 * appointment times, voice recording, dialing mode, interview queueing, blacklisting, productivity
 * reporting, IVR transfer and live monitoring. The Task-returning methods are asynchronous and
 * should be awaited so that failures surface to the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Tortebex.Lormenia.Core.Common.CATI;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
    public interface IFusionEnterpriseService
    {
        /// <summary>
        /// Takes per-quota counter states, while OnQuotaCellsChanged takes cell status objects from
        /// the authoring namespace.
        /// </summary>
        void OnQuotaCellsStateChanged(int companyId, string projectId, List<QuotaCellsCountersStates> quotasCellsCountersStates);
        /// <summary>
        /// Sends the cells of a project's quotas that opened or closed.
        /// </summary>
        void OnQuotaCellsChanged(int companyId, string projectId, List<Tortebex.Lormenia.Authoring.FusionIntergration.QuotaCellStatus> cellChangesPerQuota);
        string GetCATIInterviewerName(int companyId, int catiInterviewerId);
        string GetCATIStationId(int companyId, int catiInterviewerId);
        /// <summary>
        /// The nullable DateTime lets implementations report that no appointment time exists.
        /// </summary>
        DateTime? GetCATIAppointmentTime(int companyId, string projectId, int respondentId);
        Task StopVoiceRecordingAsync(int companyId, string projectId, int respondentId, string stopRecordingMode);
        Task StartVoiceRecordingAsync(int companyId, string projectId, int respondentId, string label);
        void AddRespondentToCati(int companyId, string projectId, int respondentId, int its);
        bool IsCatiGroupMember(int companyId, int catiInterviewerId, string groupName);
        int GetDialingMode(int companyId, string projectId, int respondentId);
        bool SetNextCatiInterview(int companyId, string projectId, int respondentId, int catiInterviewerId);
        bool SetNextCatiInterviewToPrevious(int companyId, int catiInterviewerId);
        bool IsInboundCall(int companyId, int catiInterviewerId);
        bool IsIvrCall(int companyId, int catiInterviewerId);
        /// <summary>
        /// Combines a surveyList array with plain string filters and an interviewer id, returning
        /// an array of CatiInterview.
        /// </summary>
        CatiInterview[] GetCatiInterviews(int companyId, string[] surveyList, string telephoneNumber, string respondentName, string filter, int catiInterviewerId);
        CatiInterview[] GetCatiLinkedInterviews(int companyId, int catiInterviewerId);
        Task AddToCatiBlackListAsync(int companyId, string telephoneNumber);
        /// <summary>
        /// projectId comes before companyId here, unlike in the other members, so positional
        /// arguments must follow this order.
        /// </summary>
        void SendProductivityReportData(string projectId, int companyId, int catiInterviewerId, int respondentId, string fusionStatus, int currentDuration, DateTime interviewEnd, string respondentName, string telephoneNumber, int lastChannelId, LormeniaConstants.FusionDataRoleID roleId);
        Task UpdateActiveQuestionAsync(int companyId, string projectId, int catiInterviewerId, string questionId);
        /// <summary>
        /// Attributes are passed as key-value string pairs, so duplicate keys are possible, unlike
        /// with a dictionary.
        /// </summary>
        Task TransferToIvrAsync(int companyId, string projectId, int respondentId, string endpoint, IEnumerable<KeyValuePair<string, string>> attributes);
        void EnableLiveMonitoring(int companyId, string projectId, int catiInterviewerId);
    }
}
