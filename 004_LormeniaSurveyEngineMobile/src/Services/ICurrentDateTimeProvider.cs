/*
 * Puts reading the current date and time behind an interface.
 */
using System;

namespace Lormenia.SurveyEngine.Mobile.Services
{
	public interface ICurrentDateTimeProvider
	{
		DateTime Now();
	}
}
