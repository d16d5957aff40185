/*
 * Passes CATI-related calls from the survey engine to the IFusionEnterpriseService found through
 * the service locator. Calls that only send data are queued on a TaskScheduler under the name
 * CATIAsyncCall and run later, while calls that return a value reach the service at once on the
 * caller's thread. Each thread gets its own lazily created instance through Instance, and that
 * instance can be replaced for the current thread. FusionReportData carries the fixed values of
 * one productivity report into SendReport.
 */
using Tortebex.Lormenia.Authoring.FusionIntergration;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using System;
using System.Collections.Generic;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

public class FusionIntegrationService : IFusionIntegrationService
{
    /// <summary>
    /// Because the field is ThreadStatic, each thread starts with null and creates its own service,
    /// with its own TaskScheduler, the first time it reads Instance; a value set through Instance
    /// is seen only by the thread that set it.
    /// </summary>
    [ThreadStatic]
    private static IFusionIntegrationService _fusionIntegrationService;
    /// <summary>
    /// Shared by every queued call made through this instance.
    /// </summary>
    private readonly TaskScheduler _taskScheduler;

    public static IFusionIntegrationService Instance
    {
        get => _fusionIntegrationService ?? (_fusionIntegrationService = new FusionIntegrationService(new TaskScheduler()));
        set => _fusionIntegrationService = value;
    }

    public FusionIntegrationService(TaskScheduler taskScheduler)
    {
        _taskScheduler = taskScheduler;
    }

    public void SendReport(FusionReportData fusionReportData)
    {
        // Worked out before queuing: when Its has a value its text is sent, for example Its 6
        // becomes "6", and otherwise Status is sent unchanged.
        var fusionStatus = fusionReportData.Its == null ? fusionReportData.Status : fusionReportData.Its.ToString();

        // The service is looked up inside the lambda, so the lookup happens when the task runs
        // rather than when it is queued.
        _taskScheduler.Add(() =>
        {
            ServiceLocator.Locator.GetService<IFusionEnterpriseService>().SendProductivityReportData(fusionReportData.ProjectId, fusionReportData.CompanyId,
                fusionReportData.CatiInterviewerId, fusionReportData.RespondentId, fusionStatus, fusionReportData.CurrentDuration, fusionReportData.InterviewEnd,
                fusionReportData.RespondentName, fusionReportData.TelephoneNumber, fusionReportData.LastChannelId, fusionReportData.RoleId);
        }, "CATIAsyncCall");
    }

    public void UpdateActiveQuestion(int companyId, string projectId, int catiInterviewerId, string questionId)
    {
        _taskScheduler.Add(() =>
           {
               // Wait holds the queued item until the async call finishes and rethrows a failure
               // inside that item wrapped in an AggregateException.
               ServiceLocator.Locator.GetService<IFusionEnterpriseService>().UpdateActiveQuestionAsync(companyId, projectId, catiInterviewerId, questionId).Wait();
           }, "CATIAsyncCall");
    }

    public void UpdateQuota(string projectId, int companyId, List<QuotaCellStatus> cellChangesPerQuota)
    {
        // The lambda captures the list by reference, so the task sends whatever the list holds
        // when it runs.
        _taskScheduler.Add(() =>
           {
               ServiceLocator.Locator.GetService<IFusionEnterpriseService>().OnQuotaCellsChanged(companyId, projectId, cellChangesPerQuota);
           }, "CATIAsyncCall");
    }

    /// <summary>
    /// This and the other methods that return a value call the service directly and hand back its
    /// answer without queuing.
    /// </summary>
    public string GetCatiInterviewerName(int companyId, int catiInterviewerId)
    {
        return ServiceLocator.Locator.GetService<IFusionEnterpriseService>().GetCATIInterviewerName(companyId, catiInterviewerId);
    }

    public string GetCatiStationId(int companyId, int catiInterviewerId)
    {
        return ServiceLocator.Locator.GetService<IFusionEnterpriseService>().GetCATIStationId(companyId, catiInterviewerId);
    }

    public DateTime? GetCatiAppointmentTime(int companyId, string projectId, int respondentId)
    {
        return ServiceLocator.Locator.GetService<IFusionEnterpriseService>().GetCATIAppointmentTime(companyId, projectId, respondentId);
    }

    public void StopVoiceRecording(int companyId, string projectId, int respondentId, string stopRecordingMode)
    {
        // Starting and stopping a voice recording go through AddToSequence, while the other queued
        // calls use Add.
        _taskScheduler.AddToSequence(() =>
           {
               ServiceLocator.Locator.GetService<IFusionEnterpriseService>().StopVoiceRecordingAsync(companyId, projectId, respondentId, stopRecordingMode).Wait();
           }, "CATIAsyncCall");
    }

    public void StartVoiceRecording(string label, int companyId, string projectId, int respondentId)
    {
        _taskScheduler.AddToSequence(() =>
           {
               ServiceLocator.Locator.GetService<IFusionEnterpriseService>().StartVoiceRecordingAsync(companyId, projectId, respondentId, label).Wait();
           }, "CATIAsyncCall");
    }

    public void AddRespondentToCati(int companyId, string projectId, int respondentId, int its)
    {
        // Queued the same way as the report; the Its value is passed on unchanged.
        _taskScheduler.Add(() =>
           {
               ServiceLocator.Locator.GetService<IFusionEnterpriseService>().AddRespondentToCati(companyId, projectId, respondentId, its);
           }, "CATIAsyncCall");
    }

    public int GetDialingMode(int companyId, string projectId, int respondentId)
    {
        return ServiceLocator.Locator.GetService<IFusionEnterpriseService>().GetDialingMode(companyId, projectId, respondentId);
    }

    public bool SetNextCatiInterview(int companyId, string projectId, int respondentId, int catiInterviewerId)
    {
        return ServiceLocator.Locator.GetService<IFusionEnterpriseService>().SetNextCatiInterview(companyId, projectId, respondentId, catiInterviewerId);
    }

    public bool SetNextCatiInterviewToPrevious(int companyId, int catiInterviewerId)
    {
        return ServiceLocator.Locator.GetService<IFusionEnterpriseService>().SetNextCatiInterviewToPrevious(companyId, catiInterviewerId);
    }

    public bool IsInboundCall(int companyId, int catiInterviewerId)
    {
        return ServiceLocator.Locator.GetService<IFusionEnterpriseService>().IsInboundCall(companyId, catiInterviewerId);
    }

    public bool IsIvrCall(int companyId, int catiInterviewerId)
    {
        return ServiceLocator.Locator.GetService<IFusionEnterpriseService>().IsIvrCall(companyId, catiInterviewerId);
    }

    public CatiInterview[] GetCatiInterviews(int companyId, string[] surveyList, string telephoneNumber, string respondentName, string filter, int catiInterviewerId)
    {
        return ServiceLocator.Locator.GetService<IFusionEnterpriseService>().GetCatiInterviews(companyId, surveyList, telephoneNumber, respondentName, filter, catiInterviewerId);
    }

    public CatiInterview[] GetCatiLinkedInterviews(int companyId, int catiInterviewerId)
    {
        return ServiceLocator.Locator.GetService<IFusionEnterpriseService>().GetCatiLinkedInterviews(companyId, catiInterviewerId);
    }

    public void AddToCatiBlacklist(int companyId, string telephoneNumber)
    {
        _taskScheduler.Add(() =>
           {
               ServiceLocator.Locator.GetService<IFusionEnterpriseService>().AddToCatiBlackListAsync(companyId, telephoneNumber).Wait();
           }, "CATIAsyncCall");
    }

    public void TransferToIvr(int companyId, string projectId, int respondentId, string endpoint, IEnumerable<KeyValuePair<string, string>> attributes)
    {
        _taskScheduler.Add(() =>
           {
               ServiceLocator.Locator.GetService<IFusionEnterpriseService>()
                   .TransferToIvrAsync(companyId, projectId, respondentId, endpoint, attributes).Wait();
           }, "CATIAsyncCall");
    }

    /// <summary>
    /// Calls the service synchronously even though it returns nothing, unlike the other void
    /// methods here.
    /// </summary>
    public void EnableLiveMonitoring(int companyId, string projectId, int catiInterviewerId)
    {
        ServiceLocator.Locator.GetService<IFusionEnterpriseService>().EnableLiveMonitoring(companyId, projectId, catiInterviewerId);
    }
}

/// <summary>
/// Read-only snapshot of one report; every value is set in the constructor and exposed only through
/// getters.
/// </summary>
public class FusionReportData
{
    private readonly string _status;
    private readonly int? _its;
    private readonly DateTime _interviewEnd;
    private readonly int _currentDuration;
    private readonly LormeniaConstants.FusionDataRoleID _roleId;
    private readonly int _catiInterviewerId;
    private readonly int _respondentId;
    private readonly int _lastChannelId;
    private readonly string _projectId;
    private readonly int _companyId;
    private readonly string _respondentName;
    private readonly string _telephoneNumber;

    public FusionReportData(string status, int? its, DateTime interviewEnd, int currentDuration, LormeniaConstants.FusionDataRoleID roleId,
        int catiInterviewerId, int respondentId, int lastChannelId, string projectId, int companyId, string respondentName, string telephoneNumber)
    {
        _status = status;
        _its = its;
        _interviewEnd = interviewEnd;
        _currentDuration = currentDuration;
        _roleId = roleId;
        _catiInterviewerId = catiInterviewerId;
        _respondentId = respondentId;
        _lastChannelId = lastChannelId;
        _projectId = projectId;
        _companyId = companyId;
        _respondentName = respondentName;
        _telephoneNumber = telephoneNumber;
    }

    public string Status => _status;

    /// <summary>
    /// When present, it replaces Status as the status text that SendReport sends.
    /// </summary>
    public int? Its => _its;

    public DateTime InterviewEnd => _interviewEnd;

    public int CurrentDuration => _currentDuration;

    public LormeniaConstants.FusionDataRoleID RoleId => _roleId;

    public int CatiInterviewerId => _catiInterviewerId;

    public int RespondentId => _respondentId;

    public int LastChannelId => _lastChannelId;

    public string ProjectId => _projectId;

    public int CompanyId => _companyId;

    public string RespondentName => _respondentName;

    public string TelephoneNumber => _telephoneNumber;
}
