/*
 * SQLite row for a device variable with one value per unique key, mapped to the DeviceVariables
 * table name.
 */
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
  [Table("DeviceVariables")]
  public class SurveyDeviceVariable
  {
    [PrimaryKey]
    public string Key { get; set; }

    public string Value { get; set; }
  }
}
