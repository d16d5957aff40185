/*
 * SQLite row holding one response-control key with a text value per respondent, indexed on
 * respondent id and then key.
 */
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
  [Table("ResponseControl")]
  public class ResponseControlElement
  {
    public int ResponseId { get; set; }

    [Indexed("idx_responsecontrol_respkey", 1)]    
    public int RespondentId { get; set; }

    [Indexed("idx_responsecontrol_respkey", 2)]        
    public string Key { get; set; }

    public string Value { get; set; }
  }
}
