/*
 * Dynamic question strategy, given a hidden-input callback and the markup's self-closing tag
 * string.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DynamicQuestion
{
	public interface IDynamicQuestionStrategy
	{
		void Apply(Action<StringBuffer, string, string, bool> addHiddenInput, string selfClosingTag);
	}
}
