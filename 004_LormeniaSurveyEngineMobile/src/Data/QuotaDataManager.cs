/*
 * Keeps each project's quotas as JSON text in Model.Quota rows, keyed by the quota name, and turns
 * them back into Quota carriers with Newtonsoft.Json. SaveQuota replaces a stored quota by
 * deleting any row with that name and then inserting a fresh row. These are two separate Perform
 * calls. RestoreQuotaCounters reads the stored copy through GetQuota and carries its counters into
 * a quota about to be saved, so the counts are not reset.
 */
using System.Collections.Generic;
using System.Linq;
using Lormenia.SurveyEngine.Mobile.API;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Newtonsoft.Json;
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    public class QuotaDataManager : DatabaseManager
    {
        public QuotaDataManager()
        {
        }

        public QuotaDataManager(SurveyEnginePathProvider pathProvider) :
            base(pathProvider)
        {
        }

        /// <summary>
        /// Returns null when no row has the name. Otherwise the first matching row is deserialized
        /// from SerializedData.
        /// </summary>
        public Quota GetQuota(string projectId, string quotaName)
        {
            Quota result = null;

            Perform(projectId, connection =>
                                   {
                                       var quota = connection.Table<Model.Quota>().FirstOrDefault(x => x.Name == quotaName);
                                       if (quota != null)
                                       {
                                           result = JsonConvert.DeserializeObject<Quota>(quota.SerializedData);
                                       }
                                   });

            return result;
        }

        public IList<Quota> GetQuotas(string projectId)
        {
            var result = new List<Quota>();

            Perform(projectId, connection =>
                                   {
                                       // ToList runs the table query first, so the JSON
                                       // deserialization happens in memory on each loaded row. It
                                       // is not part of the SQL query.
                                       result = connection.Table<Model.Quota>().ToList().Select(modelQuota =>
                                           {
                                               return JsonConvert.DeserializeObject<Quota>(modelQuota.SerializedData);
                                           }).ToList();
                                   });

            return result;
        }

        public void SaveQuota(string projectId, Quota quota)
        {
            // The delete comes first so that saving a name that is already stored replaces the old
            // row. Without it, repeated saves would stack up rows with the same Name.
            DeleteQuota(projectId, quota.QuotaName);

            Perform(projectId, connection =>
                                   {
                                       var quotaModel = new Model.Quota
                                                            {
                                                                Name = quota.QuotaName,
                                                                SerializedData = JsonConvert.SerializeObject(quota)
                                                            };

                                       connection.Insert(quotaModel);
                                   });
        }

        public void DeleteQuota(string projectId, string quotaName)
        {
            Perform(projectId, connection =>
                                   {

                                       // Only the first row with the name is deleted. A missing
                                       // name does nothing.
                                       var quota = connection.Table<Model.Quota>().FirstOrDefault(r => r.Name == quotaName);
                                       if (quota != null)
                                       {
                                           connection.Delete(quota);
                                       }
                                   });
        }

        public void DeleteAllQuotas(string projectId)
        {
            Perform(projectId, 
                connection =>
                    {
                        connection.DeleteAll<Model.Quota>();
                    });
        }


        /// <summary>
        /// Changes only the passed quota in memory and saves nothing. For example, if the stored
        /// quota has a limit with id 7 and Counter 12, the incoming limit with id 7 gets Counter
        /// 12.
        /// </summary>
        public void RestoreQuotaCounters(string projectId, Quota quota)
        {
            //read existing quota counters
            var existingQuota = GetQuota(projectId, quota.QuotaName);

            foreach (var currentQuotaLimit in quota.QuotaLimits)
            {
                // When nothing is stored under the name, the loop leaves every counter as it came.
                // Limits with no matching id in the stored quota also keep their own value.
                if (existingQuota != null)
                {
                    var existingQuotaLimit = existingQuota.GetQuotaLimit(currentQuotaLimit.QuotaLimitId);
                    if (existingQuotaLimit != null)
                        currentQuotaLimit.Counter = existingQuotaLimit.Counter;
                }
            }
        }
    }
}
