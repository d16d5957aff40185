using Tortebex.Lormenia.Authoring.Schema;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Summary description for FSM_Status.
	/// </summary>
	[System.Serializable]
	public class FSM_Status : FSM_Action
	{
		private readonly string status;
		public string Status
		{
			get { return status; }
		}

		public FSM_Status(StopDataType status)
		{
			// Any StopDataType besides the three listed leaves the status null.
			switch (status)
			{
				case StopDataType.Complete:
					this.status = @"complete";
					break;
				case StopDataType.QuotaFull:
					this.status = @"quotafull";
					break;
				case StopDataType.Screened:
					this.status = @"screened";
					break;
			}
		}

		/// <summary>
		/// Constructor need for exotic status values like postponed
		/// </summary>
		/// <param name="status"></param>
		public FSM_Status(string status)
		{
			this.status = status;
		}

        public override void Traverse(IStateMachineConverter converter)
		{
			converter.StatusAction(this);
		}
	}
}
