using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	/// <summary>
	/// Delegate for survey page onChange event.
	/// </summary>
	/// <param name="sender">Source of event.</param>
	/// <param name="e">Event arguments.</param>
	public delegate void ChangedEventHandler(object sender, EventArgs e);
}
