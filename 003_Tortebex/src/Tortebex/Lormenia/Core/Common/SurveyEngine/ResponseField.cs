/*
 * Builds a response field id from a table id, an optional "var" prefix and loop
 * identifier/qualifier pairs.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Tortebex.Lormenia.Core.Common.SurveyEngine
{
    public static class ResponseField
    {
        /// <summary>
        /// Generate a fieldId. This is an "incomplete" ID out of tableId, loopIdents, loopQualifier should match the
        /// construction of the field id in the inheriting classes.
        /// </summary>
        public static String GetResponseFieldId(bool isVariable, String tableId, ArrayList loopIdents, ArrayList loopQualifier)
        {
            var fieldId = new StringBuilder();
            var varErstatning = (isVariable ? "var" : "") + tableId;
            // With loop identifiers, the id becomes the prefix plus ",ident=qualifier" for each
            // pair: true, "12", [a, b], [1, 2] gives "var12,a=1,b=2", while null identifiers
            // return just "var12". loopQualifier needs at least as many items as loopIdents.
            if (loopIdents != null)
            {
                fieldId.Length = 0;
                fieldId.Append(varErstatning);
                var count = loopIdents.Count;
                for (var idx = 0; idx < count; idx++)
                {
                    fieldId.Append(",");
                    fieldId.Append(loopIdents[idx]);
                    fieldId.Append("=");
                    fieldId.Append(loopQualifier[idx]);
                }
                varErstatning = fieldId.ToString();
            }

            return varErstatning;
        }

        public static String GetResponseFieldId(bool isVariable, Int32 tableId, ArrayList loopIdents, ArrayList loopQualifier)
        {
            // Invariant culture keeps the id text independent of the current thread's culture.
            return GetResponseFieldId(isVariable, tableId.ToString(CultureInfo.InvariantCulture), loopIdents, loopQualifier);
        }    
    }
}
