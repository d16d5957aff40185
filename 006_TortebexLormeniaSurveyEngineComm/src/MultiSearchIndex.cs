/*
 * Builds a label search over a domain's directory entries once, at construction, walking the
 * static order and skipping group headers. Entries whose declarator is exclusive or other go into
 * two side lists, and every other entry is indexed under its label in the chosen language. Search
 * queries that index, and ApplyMasking then lets the current runtime context resolve the hits in a
 * new Dir that carries the domain's mask id and fixed positions. The side lists pass through the
 * same masking on each read, so a runtime context must be set whenever results or either list are
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.ExtensionMethods;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Indexes dirents in provided order.
    /// Automatically detects Exclusive and Other options and keeps them out of the search index.
    /// </summary>
    public class MultiSearchIndex
    {
        /// <summary>
        /// Each read builds a new masked sequence, so the result follows the current runtime
        /// context rather than a stored snapshot.
        /// </summary>
        public IEnumerable<DirEnt> ExclusiveDirEnts { get { return ApplyMasking(_exclusiveDirEnts); } }

        public IEnumerable<DirEnt> OtherNotExclusiveDirEnts { get { return ApplyMasking(_otherNotExclusiveDirEnts); } }

        private readonly List<DirEnt> _exclusiveDirEnts = new List<DirEnt>();
        private readonly List<DirEnt> _otherNotExclusiveDirEnts = new List<DirEnt>();
        private readonly Index<DirEnt> _index;
        private readonly Domain _domain;

        public MultiSearchIndex(Domain domain, int language)
        {
            var pairs = new List<KeyValuePair<string, DirEnt>>();

            foreach (DirEnt dirEnt in domain.Dir.StaticOrder)
            {
                if (!dirEnt.IsGroupHeader)
                {
                    // The cast throws InvalidCastException if the member found under the entry's
                    // mask id is not a NormalDeclarator.
                    var declarator = (NormalDeclarator)domain.GetMemberByName(dirEnt.maskID).Value;

                    // An entry that is both exclusive and other lands only in the exclusive list,
                    // because this test runs first.
                    if (declarator.IsExclusive())
                    {
                        _exclusiveDirEnts.Add(dirEnt);
                    }
                    else if (declarator.IsOther() && !declarator.IsExclusive())
                    {
                        _otherNotExclusiveDirEnts.Add(dirEnt);
                    }
                    else
                    {
                        // Only entries in this branch become searchable; the key is the label text
                        // for the given language.
                        var value = declarator.Label.get(language);
                        pairs.Add(new KeyValuePair<string, DirEnt>(value, dirEnt));
                    }
                }
            }

            _index = new Index<DirEnt>(pairs, System.StringComparer.OrdinalIgnoreCase, new SearchIndexOutputComparer(), new SearchIndexStringNormalizer());
            _domain = domain;
        }

        public DirEntCollection Search(string searchValue, int topN, int skip)
        {
            // A null query is searched as an empty string, so callers may pass null.
            var searchResult = _index.Search(searchValue ?? string.Empty);
            IEnumerable<DirEnt> results = 
                ApplyMasking(searchResult.Select(pair => pair.Value));

            // Masking runs before paging, so hidden entries use no page slots; with skip 20 and
            // topN 10 this returns the 21st to 30th visible hits.
            return new DirEntCollection(results.Skip(skip).Take(topN));
        }

        private IEnumerable<DirEnt> ApplyMasking(IEnumerable<DirEnt> dirEnts)
        {
            // A fresh Dir is used so the domain's own Dir and static order stay unchanged; it
            // copies the mask id and fixed positions so resolution matches the domain.
            var resultDir = new Dir(TraverseOrderType.INORDER) 
            { 
                MaskId = _domain.Dir.MaskId 
            };
            resultDir.FixedPositions.AddRange(_domain.Dir.FixedPositions);

            foreach (var dirEnt in dirEnts)
            {
                resultDir.StaticOrder.Add(dirEnt);
            }

            return RuntimeContextProvider.CurrentContext.ResolvedDirOrderSearchableMulti(resultDir, resultDir.MaskId);
        }
    }
}
