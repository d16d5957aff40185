using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Directory entry class for external content.
	/// </summary>
	[Serializable]
	public class ExternalDirEnt : DirEnt
	{
		/// <summary>
		/// The mask ID passed to the base is null when only the list is given.
		/// </summary>
		private readonly ExternalList extLoop;

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public ExternalDirEnt(ExternalList extLoop)
			: this(extLoop, null, 0, 0)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public ExternalDirEnt(ExternalList extLoop, string maskID, int index, int domainIndexCounter)
			: base(maskID, index, domainIndexCounter, AnswerItemType.ExternalAnswer)
		{
			this.extLoop = extLoop;
		}	
		#endregion

        /// <summary>
        /// Gets the external loop.
        /// </summary>
        public ExternalList ExtLoop
        {
            get { return extLoop; }
        }
	}
}
