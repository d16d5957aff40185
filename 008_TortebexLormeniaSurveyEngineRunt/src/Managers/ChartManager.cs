/*
 * Sends changed answers of chart-linked questions to the quota provider, at most once per
 * instance. The package maps each chart quota name to a question ident and supplies the node limit
 * order. Either the response-closed handler or the chart-data-fetch handler runs the update. Once
 * it completes, _updateDone blocks later runs. For each quota it compares original and current
 * values of the declarator, or of each member of a compound declarator, and reports the quotas
 * whose values changed.
 */
using System;
using System.Collections.Generic;

using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    class ChartManager
    {
        /// <summary>
        /// May be null; the property below then returns a new empty dictionary on each call.
        /// </summary>
        private readonly Dictionary<string, List<int>> _chartQuotaNodesLimitOrder;
        private readonly Dictionary<string, string> _chartQuotas;
        private List<string> _chartQuotaNames;
        private bool _updateDone;


        public ChartManager(SurveyPackage package)
        {
            _chartQuotas = package.ChartQuotas;
            _chartQuotaNodesLimitOrder = package.ChartQuotaNodesLimitOrder;
        }

        /// <summary>
        /// Built once from the quota names; it stays null when the package has no chart quotas.
        /// </summary>
        internal List<string> ChartQuotaNames
        {
            get
            {
                if (_chartQuotas != null && _chartQuotaNames == null)
                {
                    _chartQuotaNames = new List<string>(_chartQuotas.Count);

                    foreach (KeyValuePair<string, string> pair in _chartQuotas)
                        _chartQuotaNames.Add(pair.Key);
                }
                return _chartQuotaNames;
            }
        }

        internal Dictionary<string, List<int>> ChartQuotaNodesLimitOrder
        {
            get { return _chartQuotaNodesLimitOrder ?? new Dictionary<string,List<int>>();}
        }

        public void QuotaChartResponseClosed(object sender, ResponseClosedArgs args)
        {
            // The sender must be a Kernel, or the cast throws.
            if (_updateDone == false)
                UpdateQuotaForChart((Kernel)sender);
        }

        public void QuotaChartDataFetch(object sender, ChartDataUpdateArgs args)
        {
            // The sender must be a RendererBase; its Kernel is used.
            if (_updateDone == false)
                UpdateQuotaForChart(((RendererBase)sender).Kernel);
        }

        private void UpdateQuotaForChart(Kernel k)
        {
            // An early return leaves _updateDone false, so a later event tries again.
            if (_chartQuotas == null || k.ResponseSet == null || (k.IsInMemoryMode && k.ErrorManager.ErrorFlag))
                return;
            // Compares the original stored value with the current value, treating null as "0".
            // With old null and new "0" nothing is recorded, while old "1" and new "2" records
            // both values under the ident. In memory mode the old value is null. For a multi
            // question, old null with new "0" still reports a change without recording it.
            Func<Declarator, Dictionary<string, string[]>, Boolean, Boolean> dector_handle = (decl, changed, ismulti) =>
                                                                                                  { 
                                                                                                        bool result = false;
                                                                                                        string oldVal = k.IsInMemoryMode ? null : k.ResponseSet.GetOriginalStringValue(decl, decl.LoopIdents);
                                                                                                        string newVal = k.ResponseSet.GetStringValue(decl, decl.LoopIdents);
                                                                                                        if ((oldVal ?? "0") != (newVal ?? "0"))
                                                                                                        {
                                                                                                            changed.Add(decl.Ident, new[] {oldVal, newVal});
                                                                                                            result = true;
                                                                                                        }

                                                                                                        if (ismulti && oldVal == null && newVal == "0") result = true;
                                                                                                        return result;      

                                                                                                    };
            foreach (KeyValuePair<String, string> pair in _chartQuotas)
            {
                bool changed = false;
                var decl = (Declarator)k.DeclaratorStatementManager.GetDecl(pair.Value);
                Dictionary<string, string[]> allchanged = new Dictionary<string, string[]>();
                if(decl is CompoundDeclarator)
                {
                    Boolean isMulty = !((CompoundDeclarator)decl).IsGrid;
                    foreach(DomainMember member in decl.Domain.Members)
                    {
                        // Member sub-declarators are named from the quota's question ident, an
                        // underscore and the member ident.
                        decl = (Declarator) k.DeclaratorStatementManager.GetDecl(pair.Value+"_"+member.Ident);
                        // The handler is called first so every member is checked; putting changed
                        // first would short-circuit.
                        changed = dector_handle(decl,allchanged, isMulty) || changed;
                    }

                }
                else
                    changed = dector_handle(decl, allchanged, false);

                changed = changed || allchanged.Count > 0;

                if (changed)
                    k.QuotaProvider.UpdateChartQuota(pair.Key, allchanged, k.Forward);
            }

           
            // Set after all quotas are handled, even if none changed.
            _updateDone = true;
        }
    }
}
