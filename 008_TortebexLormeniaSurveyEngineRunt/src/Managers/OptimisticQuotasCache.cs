using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Optimistic quota cache, building up over the runtime to resolve which quotas are optimistic
    /// </summary>
    public class OptimisticQuotasCache
    {
        readonly SurveyInfo surveyInfo;

        /// <summary>
        /// Hydrate the cache with collection of quotas
        /// </summary>
        /// <param name="surveyInfo"></param>
        public OptimisticQuotasCache(SurveyInfo surveyInfo)
        {
            this.surveyInfo = surveyInfo;
        }

        /// <summary>
        /// Gets a list of optimistic quotas related to a question/URL variable by back reference
        /// </summary>
        /// <param name="declarator"></param>
        /// <returns></returns>
        public List<Quota> GetRelatedOptimisticQuotas(Declarator declarator)
        {
            // Matching is exact on the declarator's Ident against each quota's field names, so a
            // question used by several quotas returns all of them, in the survey's order.
            return surveyInfo.OptimisticQuotas
                .Where(x => x.QuotaFieldNames.Contains(declarator.Ident))
                .ToList();
        }

        /// <summary>
        /// Gets all optimistic quotas.
        /// </summary>
        /// <returns></returns>
        public List<Quota> GetAllOptimisticQuotas()
        {
            // Returns the survey's own list rather than a copy, so callers that change it change
            // what later calls see.
            return surveyInfo.OptimisticQuotas;
        }

        /// <summary>
        /// Determines whether the cache was empty (for indication for skip actions) e.g. responses that are not needed to be evaluated
        /// </summary>
        public bool IsEmpty => GetAllOptimisticQuotas().Count == 0;
    }
}
