using System;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.SurveyLayout
{
	/// <summary>
	/// This class defines mobile layout for a questions
	/// </summary>
	/// 	
	/// <Version>
	/// Lormenia 18.0
	/// </Version>
	[Serializable]
	[WSIgnore]
	public class PageMasterMobileLayout : MobileLayout
	{
	}
}
