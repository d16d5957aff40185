/*
 * Read-only flags for drag and drop and for searchable-multi load-more rendering.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Options
{
	public interface IRenderingOptions
	{
		bool DragAndDropEnabled { get; }
		bool SearchableMultiLoadMoreEnabled { get; }
	}
}
