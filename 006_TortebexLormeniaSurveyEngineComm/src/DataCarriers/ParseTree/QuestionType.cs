using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	/// <summary>
	/// OpenText is 0, the value of an unset question type.
	/// </summary>
	public enum QuestionType
	{
		OpenText,

		Single,

		Multi,

		Grid,

		Grid3d,

		VideoCapture,

		AudioCapture
	}
}
