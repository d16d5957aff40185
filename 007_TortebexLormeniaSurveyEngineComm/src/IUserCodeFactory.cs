/*
 * Builds an IUserCode bound to a given IScriptSupport, IFormInfo and SurveyScriptCodeType, so each
 * code instance gets its own context.
 */
using System.Diagnostics.CodeAnalysis;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public interface IUserCodeFactory
	{
		IUserCode Create(IScriptSupport scriptSupport, IFormInfo formInfo, SurveyScriptCodeType surveyScriptCodeType);
	}
}
