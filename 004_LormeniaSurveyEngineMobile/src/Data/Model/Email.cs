/*
 * SQLite row holding an email as raw text under a unique Guid key.
 */
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
  [Table("Email")]
  public class Email
  {
    [PrimaryKey]
    public string Guid { get; set; }

    public string RawContent { get; set; }
  }
}
