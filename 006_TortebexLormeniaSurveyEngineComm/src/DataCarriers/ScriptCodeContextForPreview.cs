/*
 * Implements IScriptCodeContext so that CurrentStatement returns null. Every other member throws
 * NotImplementedException: the ScriptType, CurrentNodeId, CurrentObjectId and ScopeVariable
 * getters, AddScriptCodeFragment and GetReferenceVariables. Only CurrentStatement can be read
 * without an exception.
 */
using Tortebex.Lormenia.Authoring.SurveyScripting;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Framework.Node;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers
{
    public class ScriptCodeContextForPreview : IScriptCodeContext
    {
        #region IScriptCodeContext Members

        public ScriptTypes ScriptType
        {
            get { throw new NotImplementedException(); }
        }

        public BlockStatement CurrentStatement
        {
            // The only member that returns instead of throwing; callers get null, not a statement.
            get { return null; }
        }

        public string CurrentNodeId
        {
            get { throw new NotImplementedException(); }
        }

        public EntityId CurrentObjectId
        {
            get { throw new NotImplementedException(); }
        }

        public string ScopeVariable
        {
            get { throw new NotImplementedException(); }
        }

        public int AddScriptCodeFragment(CodeFragment codeFragment, string code, string localScopeVariable)
        {
            throw new NotImplementedException();
        }

        public string[] GetReferenceVariables(string code)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
