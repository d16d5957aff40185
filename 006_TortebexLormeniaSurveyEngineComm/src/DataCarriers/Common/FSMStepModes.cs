using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Contains available options for user interaction with the survey. 
	/// </summary>
	[Serializable]
	public enum FSMStepModes
	{
		/// <summary>
		/// The complete FSM-script is processed and then control is returned to the WebForm.
		/// </summary>
		SINGLE,

		/// <summary>
		/// The FSM-script is processed partially. Only the next page of the survey is processed,
		/// then control is returned to the WebForm. Attention: not supported in this version!
		/// </summary>
		MULTI
	}
}
