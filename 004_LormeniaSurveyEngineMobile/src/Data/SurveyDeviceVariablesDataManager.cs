/*
 * Stores and reads key/value device variables per project through the base Perform, which hands
 * each lambda a connection for the given project id. Setting a value inserts a new key or updates
 * an existing one, and a null value deletes an existing key. Reading returns null when no row
 * matches the key.
 */
using System.Linq;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data.Model;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    public class SurveyDeviceVariablesDataManager : DatabaseManager
    {
        public SurveyDeviceVariablesDataManager()
        {
        }

        public SurveyDeviceVariablesDataManager(SurveyEnginePathProvider pathProvider)
            : base(pathProvider)
        {
        }

        public void SetSurveyDeviceVariable(string projectId, string key, string value)
        {
            Perform(projectId, connection =>
            {
                var surveyDeviceVariable = new SurveyDeviceVariable { Key = key, Value = value };

                // Existence is checked by Key alone; for a key with no row yet, the variable is
                // inserted even when value is null.
                if (connection.Table<SurveyDeviceVariable>().Any(p => p.Key == key))
                {
                    if (value != null)
                        connection.Update(surveyDeviceVariable);
                    else
                        connection.Delete(surveyDeviceVariable);
                }
                else
                {
                    connection.Insert(surveyDeviceVariable);
                }
            });
        }

        public SurveyDeviceVariable GetSurveyDeviceVariable(string projectId, string key)
        {
            SurveyDeviceVariable deviceVariable = null;

            // The lambda assigns the outer variable, which stays null if no row has this key.
            Perform(projectId, connection => deviceVariable = connection.Find<SurveyDeviceVariable>(p => p.Key == key));

            return deviceVariable;
        }
    }
}
