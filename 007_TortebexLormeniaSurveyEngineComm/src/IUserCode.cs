/*
 * Runs user code fragments by id, either for effect, with a hint returning an object, or as a bool
 * condition, and reports the CPU milliseconds used.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using System.Diagnostics.CodeAnalysis;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public interface IUserCode
	{
		void RunFragment(int codeFragmentId);
		object RunFragment(int codeFragmentId, string hint);
		bool RunCondition(int codeFragmentId);
		/// <summary>
		/// The CPU total is read-only and is reported as whole milliseconds in an int.
		/// </summary>
		int UserCodeCpuMilliseconds { get; }
	}
}
