/*
 * Keeps one expression object per question id and loop-qualifier combination for as long as the
 * cache lives, building each on first use from the question's declarator. GetObject and
 * ObjectExists both fill the cache on a miss. The first throws for an unknown id, while the second
 * reports false. Flush empties the cache so later lookups rebuild their objects.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    internal class ExprObjRequestCache
    {
        private readonly DeclaratorStatementManager declaratorStatementManager;
        private readonly Dictionary<string, ExprObj> cachedObjects = new Dictionary<string, ExprObj>();

        public ExprObjRequestCache(DeclaratorStatementManager declaratorStatementManager)
        {
            this.declaratorStatementManager = declaratorStatementManager;
        }

        internal ExprObj GetObject(string ident, ArrayList loopQualifier)
        {
            // Identical id and qualifier values reuse one object; a different qualifier produces a
            // separate entry.
            string key = GetCacheKey(ident, loopQualifier);
            if (cachedObjects.ContainsKey(key))
            {
                return cachedObjects[key];
            }

            Declarator decl = declaratorStatementManager.GetDecl(ident);
            if (decl == null)
                throw new SurveyEngineException("Undefined question ID '" + ident + "' used in call to f()\n");

            ExprObj exprObj = ExprObjFactory.Create(decl, loopQualifier);

            cachedObjects[key] = exprObj;
            return exprObj;
        }

        internal bool ObjectExists(string ident, ArrayList loopQualifier)
        {
            string key = GetCacheKey(ident, loopQualifier);
            if (cachedObjects.ContainsKey(key))
            {
                return true;
            }

            // Unlike GetObject, an unknown id here returns false instead of throwing, and nothing
            // is cached for it.
            Declarator decl = declaratorStatementManager.GetDecl(ident);
            if (decl == null)
                return false;

            ExprObj exprObj = ExprObjFactory.Create(decl, loopQualifier);

            cachedObjects[key] = exprObj;
            return true;
        }

        private static string GetCacheKey(string ident, ArrayList loopQualifier)
        {
            // For "Q1" with qualifier ["a","b"] the key is "Q1%a%b"; a null qualifier gives plain
            // "Q1", while an empty list gives "Q1%", a distinct key; Cast<string> throws
            // InvalidCastException if any element is not a string.
            return loopQualifier != null
                ? $"{ident}%{string.Join("%", loopQualifier.Cast<string>().ToArray())}"
                : ident;
        }

        internal void Flush()
        {
            cachedObjects.Clear();
        }
    }
}
