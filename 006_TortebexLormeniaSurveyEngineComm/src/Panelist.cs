/*
 * Plain settable carrier for a panelist's name, password salt, panel id and response id.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public class Panelist
    {
        public string Name { get; set; }
        public string PasswordSalt { get; set; }
        public string PanelId { get; set; }
        public int ResponseId { get; set; }
    }
}
