/*
 * Copies supplied variable values into the running survey. For each name the declarator manager
 * knows, it sets the matching form's value when a form exists. Names without a declared statement
 * are skipped entirely.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    internal class VariablesDeployer
    {
        internal static void DeployVariables(IRuntimeContext runtimeContext, Dictionary<string, string> variablesAndValues, DeclaratorStatementManager declManager)
        {
            // set variables
            foreach (
                var varAndValue in
                    variablesAndValues
                        // get variable names from supplied variablesAndValues dictionary
                        .Where(varAndValue => declManager.GetQStmt(varAndValue.Key) != null))
            {
                var f = runtimeContext.GetForm(varAndValue.Key);
                if (f != null)
                    f.set(varAndValue.Value);
                // The respondent value is recorded even when no form matches the name.
                runtimeContext.SetRespondentValue(varAndValue.Key, varAndValue.Value);
            }
        }
    }
}
