/*
 * SQLite row recording one interview step: the question, loop context, direction and time, ordered
 * per response by sequence number.
 */
using System;

namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
  [SQLite.Table("InterviewHistory")]
  public class InterviewHistory
  {
    public int ResponseId { get; set; }
    public int SequenceNumber { get; set; }
    public string QuestionId { get; set; }
    public string LoopContext { get; set; }
    public string CallBlockState { get; set; }
    public string Direction { get; set; }
    public bool ValidForBackTo { get; set; }
    public DateTime Timestamp { get; set; }
  }
}
