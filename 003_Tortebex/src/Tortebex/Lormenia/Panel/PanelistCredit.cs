using System;

namespace Tortebex.Lormenia.Panel
{
	/// <summary>
	/// One credit entry of a panelist, as handed to survey scripts.
	/// </summary>
	[Serializable]
	public class PanelistCredit
	{
	}
}
