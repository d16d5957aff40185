using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    [Serializable]
	public class ExternalDomainMember : DomainMember
	{
		/// <summary>
		/// Content belonging to this domainmember
		/// </summary>
		private readonly ExternalList extLoop;

		/// <summary>
		/// ctor
		/// </summary>
		public ExternalDomainMember(ExternalList extLoop)
			: base("0", (LangObj)null)
		{
			// Base gets code "0" and a null value, so filtering by text in a collection would fail
			// on a null value.
			this.extLoop = extLoop;
		}
        /// <summary>
        /// Gets the external loop.
        /// </summary>
        public ExternalList ExtLoop
        {
            get { return extLoop; }
        }
	}


    [Serializable]
    [System.Diagnostics.DebuggerDisplay("ExpandableDomainMember for {loopName}")]
    public class ExpandableDomainMember : DomainMember
    {
        /// <summary>
        /// Loop name
        /// </summary>
        private readonly string loopName;

        /// <summary>
        /// Loop domain
        /// </summary>
        private Domain loopDomain;

        /// <summary>
        /// ctor
        /// </summary>
        public ExpandableDomainMember(string loopName)
            : base("0", (LangObj)null)
        {
            // Like the external member, base gets code "0" and a null value.
            this.loopName = loopName;
        }

        private Domain LoopDomain
        {
            get { return loopDomain; }
            set { loopDomain = value; }
        }

        public string LoopName
        {
            get { return loopName; }
        }
    }
}
