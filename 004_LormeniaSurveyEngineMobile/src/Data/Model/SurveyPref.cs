/*
 * SQLite row for one survey preference, storing a text value under a unique key.
 */
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data.Model
{
  [Table("SurveyPref")]
  public class SurveyPref
  {
    [PrimaryKey]
    public string Key { get; set; }
    public string Value { get; set; }
  }
}
