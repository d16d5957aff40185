/*
 * Twenty distinct question kinds, valued OpenText 0 through Class 19. Every member after Class is
 * an alias, so MultipleChoice, MultipleAnswer and Multiple all equal Multi, 2.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	public enum QuestionType
	{
		OpenText,

		Single,

		Multi,

		Grid,

		Grid3d,

		VideoCapture,

		AudioCapture,

		Info,

		Image,

		DontKnow,

		Segment,

		Signature,

		Unknown,

		Numeric,

		YNQuestion,

		MultiRefusal,

		ListDynamic,

		TextBlockElement,

		ImageElement,

		Class,

		SingleChoice = Single,

		MultipleChoice = Multi,

		MultipleAnswer = Multi,

		Multiple = Multi,

		GridSingle = Grid,

		Grid3dSingle = Grid3d,

		Grid3D = Grid3d,

		MultiGrid = Grid3d
	}
}
