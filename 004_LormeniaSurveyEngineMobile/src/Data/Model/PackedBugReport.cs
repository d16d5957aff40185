/*
 * SQLite row holding a bug report's bytes under a Guid key.
 */
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
  [Table("BugReport")]
  public class PackedBugReport
  {
    [PrimaryKey] 
    public string Guid { get; set; }

    public byte[] RawContent { get; set; }
  }
}
