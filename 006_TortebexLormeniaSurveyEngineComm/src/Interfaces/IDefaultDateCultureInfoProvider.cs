/*
 * Supplies the CultureInfo used as the default for date handling.
 */
using System.Globalization;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IDefaultDateCultureInfoProvider
	{
    CultureInfo GetDefaultDateCultureInfo();
	}
}
