/*
 * Builds one page of a searchable multi-choice answer list and passes it to the renderer. Traverse
 * reads the filter text, page size and skip count from the request, searches the domain's index,
 * and marks each hit as selected if its mask id is among the saved answers. On the first page only
 * (skip 0), it also builds lists of all selected answers and of the exclusive and other answers.
 * The domain is taken from the declarator in the constructor, and CreateSearchableListItem uses it
 * to turn a mask id into an item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [Serializable]
    public class SearchableMulti : ILayoutBoxPart
    {
        readonly Declarator decl;
        readonly int cols;
        readonly Domain domain;
        readonly bool autocheckother;

        public SearchableMulti(Declarator decl, int cols, bool autocheckother)
        {
            this.decl = decl;
            this.cols = cols;
            this.autocheckother = autocheckother;
            // The domain is captured once here, so CreateSearchableListItem always resolves
            // members against the declarator's domain as it was at construction.
            this.domain = decl.Domain;
        }

        public void Traverse(ILegacyLayoutRenderer v)
        {
            string questionId = RuntimeContextProvider.CurrentContext.CurrentQuestionId;
            int language = RuntimeContextProvider.CurrentContext.RespondentLangId;

            List<SearchableListItem> displayedListItems = new List<SearchableListItem>();

            int skip, ps;
            // The request keys are the question id with a suffix added, for example "q5-filter",
            // "q5-ps" and "q5-skip" for question "q5". If a value is missing or not a number,
            // TryParse leaves 0.
            string filter = RuntimeContextProvider.CurrentContext.RequestInfo.GetString(questionId + "-filter");
            int.TryParse(RuntimeContextProvider.CurrentContext.RequestInfo.GetString(questionId + "-ps"), out ps);
            int.TryParse(RuntimeContextProvider.CurrentContext.RequestInfo.GetString(questionId + "-skip"), out skip);
            // The page size is capped at the list limit. When it is missing it stays 0.
            ps = Math.Min(ps, SurveyInfo.MaxAnswersInDynamicAnswerLists);

            List<SearchableListItem> selectedUnrenderedListItems = new List<SearchableListItem>();
            List<SearchableListItem> exclusiveDirEntItems = new List<SearchableListItem>();
            List<SearchableListItem> otherNotExclusiveDirEntItems = new List<SearchableListItem>();

            MultiSearchIndex searchIndex = RuntimeContextProvider.CurrentContext.GetMultiSearchIndex(
                RuntimeContextProvider.CurrentContext.RequestInfo.ProjectId,
                language,
                domain);
            // Asks for one more hit than the limit in order to detect further results. For a limit
            // of 50, up to 51 are requested; if 51 come back, hasMore is true and the 51st is
            // removed, leaving 50 to display.
            DirEntCollection result = searchIndex.Search(filter, SurveyInfo.MaxAnswersInDynamicAnswerLists + 1, skip);

            bool hasMore = result.Count == (SurveyInfo.MaxAnswersInDynamicAnswerLists + 1);
            if (hasMore)
            {
                result.RemoveAt(result.Count - 1);
            }

            List<string> selectedPrecodes = RuntimeContextProvider.CurrentContext.GetSelectedAnswersOptimizedDbFormat(this.decl);

            foreach (DirEnt dirEnt in result)
            {
                SearchableListItem listItem = CreateSearchableListItem(dirEnt.maskID, questionId, language, selectedPrecodes.Contains(dirEnt.maskID));
                displayedListItems.Add(listItem);
            }

            // Only the first page gets the selected, exclusive and other lists. Later pages pass
            // these three lists to the renderer empty.
            if (skip == 0)
            {
                // Every saved answer is added here, including answers that also appear among the
                // displayed hits.
                foreach (string ansPrecode in selectedPrecodes)
                {
                    SearchableListItem listItem = CreateSearchableListItem(ansPrecode, questionId, language, true);
                    selectedUnrenderedListItems.Add(listItem);
                    // The list is sorted again after each addition. The final order is by Label
                    // using string.Compare, which is culture-sensitive.
                    selectedUnrenderedListItems.Sort(delegate(SearchableListItem leftItem, SearchableListItem rightItem)
                                                         {
                                                             return string.Compare(leftItem.Label, rightItem.Label);
                                                         });
                }

                exclusiveDirEntItems.AddRange(searchIndex.ExclusiveDirEnts.Select(exclusiveDirEnt => 
                        CreateSearchableListItem(exclusiveDirEnt.maskID, questionId, language, selectedPrecodes.Contains(exclusiveDirEnt.maskID))));
                otherNotExclusiveDirEntItems.AddRange(searchIndex.OtherNotExclusiveDirEnts.Select(otherNotExclusiveDirEnt => 
                        CreateSearchableListItem(otherNotExclusiveDirEnt.maskID, questionId, language, selectedPrecodes.Contains(otherNotExclusiveDirEnt.maskID))));
            }

            v.RenderSearchableMulti(this, displayedListItems, otherNotExclusiveDirEntItems, exclusiveDirEntItems, selectedUnrenderedListItems, hasMore, ps);
        }

        /// <summary>
        /// Looks the mask id up in the domain and builds the item id as questionId + "_" +
        /// member.Ident; for question "q5" and Ident "3" this gives "q5_3". The member's value must
        /// be a NormalDeclarator, otherwise the cast throws InvalidCastException. The label is
        /// taken in the respondent's language.
        /// </summary>
        private SearchableListItem CreateSearchableListItem(string dirEntMaskId, string questionId, int language, bool selected)
        {
            DomainMember member = domain.GetMemberByName(dirEntMaskId);
            string precodeIdent = questionId + "_" + member.Ident;
            NormalDeclarator extDecl = (NormalDeclarator)member.Value;
            string label = extDecl.Label.@get(language);
            return new SearchableListItem(precodeIdent, label, extDecl.Specifiers, selected);
        }

        public int Cols
        {
            get { return cols; }
        }

        public Declarator Declarator
        {
            get { return decl; }
        }

        public bool AutoCheckOther
        {
            get { return autocheckother; }
        }
    }
}
