/*
 * Extends IDisposable, so instances belong in a using block. Besides Close, it reads panel data
 * and respondent values, writes status and time, and checks whether a username, e-mail or field
 * value is taken, given a nullable respondent id.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IPanel : IDisposable
  {
    string GetPanelData(string declaratorId);
    string GetPanelRespondentValue(string respondentField);
    void Close();
    void SetPanelStatus(string projectId, int? respondentId, string value);
    void SetPanelTime(string projectId, int? respondentId, string statusdate, DateTime now);
    bool IsUsernameTaken(string username, int? respondentId);
    bool IsEmailTaken(string email, int? respondentId);
    bool IsFieldValueTaken(string fieldName, string value, int? respondentId);

  }
}
