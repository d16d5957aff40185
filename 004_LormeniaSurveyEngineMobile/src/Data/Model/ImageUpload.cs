/*
 * SQLite row tracking one captured image, keyed by image id, with its respondent, question, loop
 * context and upload state.
 */
using System;
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
  [Table("ImageUpload")]
  public class ImageUpload
  {
    [PrimaryKey]
    public string ImageId { get; set; }
    
    public int RespondentId { get; set; }

    public string QuestionId { get; set; }

    public DateTime Timestamp { get; set; }

    public bool IsUploaded { get; set; }

    public bool IsTestData { get; set; }
    public string LoopContext { get; set; }
  }
}
