/*
 * SQLite row for a per-interviewer device variable with an auto-numbered id, indexed on
 * interviewer id and then key.
 */
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
  [Table("DeviceVariables")]
  public class UserDeviceVariable
  {
    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
  
    [Indexed("UserKey", 1)]
    public int InterviewerId { get; set; }

    [Indexed("UserKey", 2)]
    public string Key { get; set; }
    
    public string Value { get; set; }
  }
}
