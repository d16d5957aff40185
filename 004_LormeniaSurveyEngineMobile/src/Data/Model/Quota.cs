/*
 * SQLite row storing one quota's serialized data under its unique name.
 */
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
  [Table("Quota")]
  public class Quota
  {
    [PrimaryKey]
    public string Name { get; set; }
    public string SerializedData { get; set; }
  }
}
