/*
 * SQLite row for one respondent, keyed by its row guid rather than by the numeric RespondentId. It
 * carries sync and upload state, timestamps, and extra column values kept as text. Both factory
 * methods build a respondent that is not yet uploaded, has Ready sync status, has
 * LastSynchronizedTime set to DateTime.MinValue, and has both flags cleared.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Newtonsoft.Json;
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
  [Table("Respondent")]
  public class Respondent
  {
    /// <summary>
    /// This is not the primary key, and neither factory assigns it, so rows they build hold 0 until
    /// it is set by other code.
    /// </summary>
    public int RespondentId { get; set; }

    public string Sid { get; set; }

    [PrimaryKey]
    public string Rowguid { get; set; }

    public string CapiInterviewerId { get; set; }

    public string Description { get; set; }

    public MobileConstants.CapiRespondentSource RespondentSource { get; set; }

    [Obsolete("Soft-Delete / Hard-Delete status are depreacated. Please do not use these fields")]
    public string SoftDeletedInterviewers { get; set; }

    [Obsolete("Soft-Delete / Hard-Delete status are depreacated. Please do not use these fields")]
    public bool IsHardDeleted { get; set; }
    
    public MobileConstants.RespondentSyncStatus RespondentSyncStatus { get; set; }

    public bool IsUploaded { get; set; }

    /// <summary>
    /// Both factories set this from local time with DateTime.Now.
    /// </summary>
    public DateTime LastUpdateTime { get; set; }

    public DateTime LastSynchronizedTime { get; set; }

    public string ColumnValues { get; set; }

    public bool PreviouslyPostponed { get; set; }

    public bool RemoveOnSync { get; set; }

    /// <summary>
    /// The interviewer id is stored as invariant-culture text, so 12 becomes "12" under any device
    /// locale. Column values start as the JSON of an empty list, "[]".
    /// </summary>
    public static Respondent Create(string guid, int interviewerId, string sid, MobileConstants.CapiRespondentSource source)
    {
      return new Respondent
      {
        CapiInterviewerId = interviewerId.ToString(CultureInfo.InvariantCulture),
        Rowguid = guid,
        Sid = sid,
        Description = "",
        IsUploaded = false,
        LastSynchronizedTime = DateTime.MinValue,
        LastUpdateTime = DateTime.Now,
        RespondentSource = source,
        RespondentSyncStatus = MobileConstants.RespondentSyncStatus.Ready,
        ColumnValues = JsonConvert.SerializeObject(new List<string>()),
        PreviouslyPostponed = false, 
        RemoveOnSync = false
      };
    }
    
    /// <summary>
    /// Builds a server-sourced respondent with a new random guid and a freshly generated sid.
    /// Unlike Create, it stores the column values exactly as passed.
    /// </summary>
    public static Respondent CreateMultiCompletion(string columnValues)
    {      
      var guid = System.Guid.NewGuid().ToString();
      var sid = SidGenerator.GenerateNewSid();

      return new Respondent
      {
        CapiInterviewerId = "-1", // for multi-complete respondents
        Rowguid = guid,
        Sid = sid,
        Description = "",
        IsUploaded = false,
        LastSynchronizedTime = DateTime.MinValue,
        LastUpdateTime = DateTime.Now,
        RespondentSource = MobileConstants.CapiRespondentSource.Server,
        RespondentSyncStatus = MobileConstants.RespondentSyncStatus.Ready,
        ColumnValues = columnValues,
        PreviouslyPostponed = false,
        RemoveOnSync = false
      };
    }
  }
}
