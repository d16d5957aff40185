/*
 * Two domain kinds; Categorical is an alias sharing ValueDomain's value, 1.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	[Serializable]
	public enum DomainType
	{
		VarDomain,

		ValueDomain,

		Categorical = ValueDomain
	}
}
