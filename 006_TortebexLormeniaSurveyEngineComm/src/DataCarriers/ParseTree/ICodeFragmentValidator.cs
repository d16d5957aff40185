using System.Collections.Generic;
using Tortebex.Lormenia.Authoring.SurveyScripting;
using Tortebex.Framework.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	/// <summary>
	/// Validator operations of script code fragment
	/// </summary>
	public interface ICodeFragmentValidator
	{
		/// <summary>
		/// Validate code script fragment and populate it.
		/// </summary>
		/// <param name="codeFragment"><see cref="CodeFragment"/></param>
		/// <param name="code">code for parse</param>
		/// <param name="localScopeVariable">name of local scope variable</param>
		void ValidateAndPopulateCodeFragment(CodeFragment codeFragment, string code, string localScopeVariable);

		/// <summary>
		/// Get errors related to undeclared variables
		/// </summary>
		/// <param name="allNodeIds">all node ids from source log</param>
		/// <param name="allQuotaNames">all quota names from source log</param>
		/// <returns><see cref="ScriptErrorCollection"/></returns>
		ScriptErrorCollection GetUndeclaredScriptErrors(Set<string> allNodeIds, Set<string> allQuotaNames);

		/// <summary>
		/// Gets or sets candidates for indexing problem
		/// </summary>
		List<string> IndexProblemCandidateFields { get; set; }
	}
}
