/*
 * Current script context: script type, current statement, node and object ids, and scope variable.
 * AddScriptCodeFragment registers a fragment for code and returns an int, and
 * GetReferenceVariables lists the variables that code uses.
 */
using Tortebex.Lormenia.Authoring.SurveyScripting;
using Tortebex.Framework.Node;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	public interface IScriptCodeContext
	{
		ScriptTypes ScriptType { get; }

		BlockStatement CurrentStatement { get; }

		string CurrentNodeId { get; }

		EntityId CurrentObjectId { get; }

		string ScopeVariable { get; }

		int AddScriptCodeFragment(CodeFragment codeFragment, string code, string localScopeVariable);

		string[] GetReferenceVariables(string code);
	}
}
