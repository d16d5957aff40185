/*
 * Carries a directory entry that stands for a loop, named by loopName, to be expanded. It passes
 * null as the first base argument and marks the entry as AnswerItemType.ExpandableAnswer; the
 * one-argument constructor sets index and domain index counter to zero.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Summary description for ExpandingDirEnt.
	/// </summary>
	[Serializable]
    [System.Diagnostics.DebuggerDisplay("ExpandableDirEnt = {loopName}")]
	public class ExpandableDirEnt : DirEnt
	{
		private Dir loopDir;
		/// <summary>
		/// Fixed at construction and read back only through LoopName.
		/// </summary>
		private readonly string loopName;

		/// <summary>
		/// ctor
		/// </summary>
		public ExpandableDirEnt(string loopName)
			: this(loopName, 0, 0)
		{
		}

		/// <summary>
		/// ctor
		/// </summary>
		public ExpandableDirEnt(string loopName, int index, int domainIndexCounter)
			: base(null, index, domainIndexCounter, AnswerItemType.ExpandableAnswer)
		{
			this.loopName = loopName;
		}

        public string LoopName
        {
            get { return loopName; }
        }

        private Dir LoopDir
        {
            get { return loopDir; }
            set { loopDir = value; }
        }

	}
}
