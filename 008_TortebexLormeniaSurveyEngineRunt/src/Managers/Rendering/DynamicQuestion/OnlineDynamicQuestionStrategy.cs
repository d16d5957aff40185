/*
 * Implements the dynamic question strategy by adding no inputs, unlike the offline strategy.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DynamicQuestion
{
    public class OnlineDynamicQuestionStrategy : IDynamicQuestionStrategy
    {
        public void Apply(Action<StringBuffer, String, String, Boolean> addHiddenInput, String selfClosingTag)
        {
            
        }
    }
}
