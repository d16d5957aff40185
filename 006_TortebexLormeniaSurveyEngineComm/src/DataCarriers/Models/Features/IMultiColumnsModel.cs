/*
 * Read-write column and row counts for the answer list layout.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface IMultiColumnsModel
	{
		int ListColumns { get; set; }

		int ListRows { get; set; }
	}
}
