namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Summary description for FSM_SJmp.
	/// </summary>
	[System.Serializable]
    public class FSM_SJmp : FSM_Jmp
	{
		private int idx;
		private FSM_Section section;

		public int Idx
		{
			get { return idx; }
			set { idx = value; }
		}

		public FSM_Section Section
		{
			get { return section; }
			set { section = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FSM_SJmp"/> class.
		/// </summary>
		/// <param name="section">The <see cref="FSM_Section"/> to shift to.</param>
		/// <param name="idx">The index of the state within <see cref="FSM_Section"/>.</param>
		public FSM_SJmp(FSM_Section section, int idx)
			: base()
		{
			this.section = section;
			this.idx = idx;
		}

        public override void Traverse(IStateMachineConverter converter)
        {
			converter.SectionJmpAction(this);
        }
    }
}
