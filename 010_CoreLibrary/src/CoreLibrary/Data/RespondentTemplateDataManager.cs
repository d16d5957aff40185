/*
 * Stores, fetches and deletes RespondentTemplate rows, each tied to a server and project and
 * holding a respondent's column values as JSON text. Create works on a connection the caller
 * supplies, while the lookup and the delete run their work through Perform.
 */
using CoreLibrary.Data.Model;
using Lormenia.Capi.Mobile.Common.Model;
using Newtonsoft.Json;
using SQLite;
using System.Linq;

namespace CoreLibrary.Data
{
    public class RespondentTemplateDataManager : CoreDatabaseManager
    {
        public int Create(SQLiteConnection connection, int serverInfoId, string projectId, MobileRespondent serverRespondent)
        {
            var respondentTemplate = new RespondentTemplate();
            respondentTemplate.ServerInfoId = serverInfoId;
            respondentTemplate.ProjectId = projectId;
            // Without a server respondent, the stored value is an empty JSON array, "[]".
            respondentTemplate.ColumnValues = serverRespondent != null ? JsonConvert.SerializeObject(serverRespondent.ColumnValues) : "[]";

            connection.Insert(respondentTemplate);
            return respondentTemplate.Id;
        }

        public RespondentTemplate GetRespondentTemplate(int respondentTemplateId)
        {
            RespondentTemplate result = null;
            Perform(connection =>
            {
                // Checking Any before First means a missing id gives null instead of an exception,
                // at the cost of two queries.
                if (connection.Table<RespondentTemplate>().Any(t => t.Id == respondentTemplateId))
                    result = connection.Table<RespondentTemplate>().First(t => t.Id == respondentTemplateId);
            });

            return result;
        }

        public void DeleteTemplate(int respondentTemplateId)
        {
            Perform(connection =>
            {
                // Deleting an id that does not exist affects no rows and raises no error.
                connection.Execute("DELETE FROM RespondentTemplate WHERE Id = ?", respondentTemplateId);
            });
        }
    }
}
