/*
 * SQLite row tracking one captured media chunk, keyed by media id, with its type, chunk index,
 * respondent, question, upload state and test flag.
 */
using System;
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
  [Table("MediaUpload")]
  public class MediaUpload
  {
    [PrimaryKey]
    public string MediaId { get; set; }

    public int RespondentId { get; set; }

    public string QuestionId { get; set; }

    public DateTime Timestamp { get; set; }

    public bool IsUploaded { get; set; }

    public MediaUploadType MediaType { get; set; }

    public int ChunkIndex { get; set; }

    public bool IsTestData { get; set; }

    public string LoopContext { get; set; }
  }
}
