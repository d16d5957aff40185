/*
 * SQLite row holding one answer as text, with a value type that tells TypeConverters how to read
 * it back. It is indexed on respondent id and then key.
 */
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
  [Table("Response")]
  public class ResponseElement
  {
    public int ResponseId { get; set; }

    [Indexed("idx_response_respkey", 1)]
    public int RespondentId { get; set; }

    [Indexed("idx_response_respkey", 2)]    
    public string Key { get; set; }

    public string Value { get; set; }

    public ResponseElementValueType ValueType { get; set; }
  }
}
