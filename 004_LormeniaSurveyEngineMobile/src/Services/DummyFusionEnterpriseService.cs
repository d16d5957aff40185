/*
 * Implements IFusionEnterpriseService, which covers quota notifications, CATI interviewer and call
 * queries, voice recording, IVR transfer and productivity reporting; every member throws
 * NotImplementedException. No state is kept and no argument is inspected, so any engine path that
 * reaches one of these calls ends in that exception. The Task-returning members are not marked
 * async, so the exception is thrown at the call rather than stored in a Task.
 */
using Tortebex.Lormenia.Authoring.FusionIntergration;
using Tortebex.Lormenia.Core.Common.CATI;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyFusionEnterpriseService : IFusionEnterpriseService
    {
        /// <summary>
        /// Throws even for an empty list of counter states, so quota state changes cannot be
        /// reported through this class.
        /// </summary>
        public void OnQuotaCellsStateChanged(int companyId, string projectId, List<QuotaCellsCountersStates> quotasCellsCountersStates)
        {
            throw new NotImplementedException();
        }

        public void OnQuotaCellsChanged(int companyId, string projectId, List<QuotaCellStatus> cellChangesPerQuota)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Interviewer lookups such as this one and GetCATIStationId return no name or id; they
        /// throw for any company and interviewer id.
        /// </summary>
        public string GetCATIInterviewerName(int companyId, int catiInterviewerId)
        {
            throw new NotImplementedException();
        }

        public string GetCATIStationId(int companyId, int catiInterviewerId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The nullable DateTime return type would allow a "no appointment" answer, but this method
        /// throws instead of returning null.
        /// </summary>
        public DateTime? GetCATIAppointmentTime(int companyId, string projectId, int respondentId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Because the method is not async, the exception escapes as soon as
        /// StopVoiceRecordingAsync is called, before any Task exists to await. The same holds for
        /// StartVoiceRecordingAsync and the other Task-returning members.
        /// </summary>
        public Task StopVoiceRecordingAsync(int companyId, string projectId, int respondentId, string stopRecordingMode)
        {
            throw new NotImplementedException();
        }

        public Task StartVoiceRecordingAsync(int companyId, string projectId, int respondentId, string label)
        {
            throw new NotImplementedException();
        }

        public void AddRespondentToCati(int companyId, string projectId, int respondentId, int its)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The group-membership, inbound and IVR checks give no false default; each one throws.
        /// </summary>
        public bool IsCatiGroupMember(int companyId, int catiInterviewerId, string groupName)
        {
            throw new NotImplementedException();
        }

        public int GetDialingMode(int companyId, string projectId, int respondentId)
        {
            throw new NotImplementedException();
        }

        public bool SetNextCatiInterview(int companyId, string projectId, int respondentId, int catiInterviewerId)
        {
            throw new NotImplementedException();
        }

        public bool SetNextCatiInterviewToPrevious(int companyId, int catiInterviewerId)
        {
            throw new NotImplementedException();
        }

        public bool IsInboundCall(int companyId, int catiInterviewerId)
        {
            throw new NotImplementedException();
        }

        public bool IsIvrCall(int companyId, int catiInterviewerId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Filters such as telephoneNumber and respondentName are never applied; the call throws
        /// rather than returning an empty array.
        /// </summary>
        public CatiInterview[] GetCatiInterviews(int companyId, string[] surveyList, string telephoneNumber, string respondentName, string filter, int catiInterviewerId)
        {
            throw new NotImplementedException();
        }

        public CatiInterview[] GetCatiLinkedInterviews(int companyId, int catiInterviewerId)
        {
            throw new NotImplementedException();
        }

        public Task AddToCatiBlackListAsync(int companyId, string telephoneNumber)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads none of the report fields before throwing.
        /// </summary>
        public void SendProductivityReportData(string projectId, int companyId, int catiInterviewerId, int respondentId, string fusionStatus, int currentDuration, DateTime interviewEnd, string respondentName, string telephoneNumber, int lastChannelId, Tortebex.Lormenia.LormeniaConstants.FusionDataRoleID roleId)
        {
            throw new NotImplementedException();
        }
        public Task UpdateActiveQuestionAsync(int companyId, string projectId, int catiInterviewerId, string questionId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The attributes sequence is never enumerated, because the method throws on entry.
        /// </summary>
        public Task TransferToIvrAsync(int companyId, string projectId, int respondentId, string endpoint, IEnumerable<KeyValuePair<string, string>> attributes)
        {
            throw new NotImplementedException();
        }

        public void EnableLiveMonitoring(int companyId, string projectId, int catiInterviewerId)
        {
            throw new NotImplementedException();
        }
    }
}
