/*
 * Single read-write flag switching the searchable answer list feature on or off.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
	public interface ISearchableAnswerList
	{
		bool SearchableAnswerList { get; set; }
	}
}
