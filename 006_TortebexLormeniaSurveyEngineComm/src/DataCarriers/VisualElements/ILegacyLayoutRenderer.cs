using System.Collections.Generic;
using Tortebex.Lormenia.Authoring.Schema;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	/// <summary>
	/// Begin and End callbacks come in pairs for layouts, banners, rows, cells and list lines.
	/// State opened in a Begin call should be closed in its End.
	/// </summary>
	public interface ILegacyLayoutRenderer
	{
		void GridLayoutBegin(GridLayout gl, int rows, int cols, bool nestedBanners);

		void GridLayoutEnd(GridLayout gl);

		void GridBannersBegin(GridLayout gl);

		/// <summary>
		/// Numbered overload; a matching numbered GridBannersEnd exists alongside the unnumbered
		/// one.
		/// </summary>
		void GridBannersBegin(GridLayout gl, int number);

		void GridBannersEnd(GridLayout gl);

		void GridBannersEnd(GridLayout gridLayout, int number);

		void GridSubBannersBegin(GridLayout gl);

		void GridSubBannersEnd(GridLayout gl);

		void GridRowBegin(GridLayout gl, int rowNum);

		void GridRowEnd(GridLayout gl);

		void NestedBannerMain(NestedBanner nb, int number);

		void NestedBannerSubsBegin(NestedBanner nb);

		/// <summary>
		/// Takes no argument, unlike NestedBannerSubsBegin. Any nested-banner state must therefore
		/// be kept by the implementation between the two calls.
		/// </summary>
		void NestedBannerSubsEnd();

		void NestedBanner(SimpleBanner sb, int number);

		/// <summary>
		/// Render table header element.
		/// </summary>
		void SetBottomHeader();

		void GridBarBannersBegin(GridLayout gl);

		void GridBarBannersEnd(GridLayout gl);

		void BarBanner(SimpleBanner sb, int barHeight);

		void SimpleBanner(SimpleBanner sb, int number);

		void EmptyCell(int number);

		void GridStmtEnd(LayoutBox box);

		void GridCellBegin(LayoutBox box, LangObj colLabel, int columnNumber, int rowNumber, bool isGridIn3dGrid);

		void GridCellEnd(LayoutBox box);

		void ListCellBegin(LayoutBox box, int cellNo, int rowNumber);

		void ListCellEnd(LayoutBox box);

		void ListLayoutBegin(ListLayout ll, int lines);

		void ListLayoutEnd(ListLayout ll);

		void ListLineBegin(ListLayout ll, int lineNo);

		void ListLineEnd(ListLayout ll);

		void LabelProcess(Label l);

		void ColumnSeparator();

		void CheckInputProcess(CheckInput ci);

		void RankInputProcess(RankInput ri);

		void OpenInputProcess(OpenInput oi);

		void DropDownProcess(DropDown dd);

		void VideoCaptureInputProcess(VideoCaptureInput input);

		void AudioCaptureInputProcess(AudioCaptureInput input);

		void RenderHierarchyQuestion(HierarchyQuestion h);

		/// <summary>
		/// Render Searchable Multi.
		/// </summary>
		/// <param name="sm">Configuration</param>
		/// <param name="searchElements">Searchable list for render (repeatables)</param>
		/// <param name="otherNonExclusiveElements">Placeholders for other, non-exclusive items, rendered after searchable</param>
		/// <param name="exclusiveElements">Placeholders for exclusive items, rendered after searchable</param>
		/// <param name="selectedElements">Placeholders for selected items, rendered before search items</param>
		/// <param name="hasMoreHits">indicates, that number of hits bigger than we can show. Show "Show more" anchor</param>
		/// <param name="pageSize">Number of items render per request</param>
		void RenderSearchableMulti(SearchableMulti sm, List<SearchableListItem> searchElements, List<SearchableListItem> otherNonExclusiveElements, List<SearchableListItem> exclusiveElements, List<SearchableListItem> selectedElements, bool hasMoreHits, int pageSize);

		/// <summary>
		/// Just separates content.
		/// </summary>
		void ContentSeparator();

		/// <summary>
		/// The only method here that returns a value; all the others return void.
		/// </summary>
		string ListStruct(ListStruct listStruct);

		/// <summary>
		/// Gets the type of the document.
		/// </summary>
		/// <value>
		/// The type of the document.
		/// </value>
		DocumentType DocumentType { get; }
	}
}
