/*
 * Reads the domain override from the form info and produces a script that sets document.domain to
 * it when one is configured.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Util
{
    public class DomainOverrideHelper
    {
        private readonly string _domainOverride;

        /// <summary>
        /// A null or empty override means no script is needed.
        /// </summary>
        public bool UseDomainOverride { get { return !string.IsNullOrEmpty(_domainOverride); } }
        public string DomainOverrideScript
        {
            get
            {
                return
                    @"
(function() {
    document.domain = '" + _domainOverride + @"';
})();
";
            }
        }


        public DomainOverrideHelper(IFormInfo formInfo)
        {
            _domainOverride = formInfo.DomainOverride;
        }
    }
}
