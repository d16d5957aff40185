/*
 * Declares aggregate counting: UseAggregateCount decides from an optional db version and the
 * database format, and entries are registered at request begin and updated.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IAggregateCountService
	{
		bool UseAggregateCount(int? dbVersion, bool optimizedDatabaseFormat);
		void RegisterRequestBeginAggregateEntry(AggregateEntry create);
		
		void Update(AggregateEntry create, bool b, bool containsInitialRequestData);
	    bool ShouldUpdate { get; set; }
	}
}
