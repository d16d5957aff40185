/*
 * Keeps key/value pairs in a sorted list and answers prefix searches over whole keys and over each
 * word after a key's first. The constructor sorts the data for output. BuildIndex then writes an
 * entry for each key and each later word, pointing at the data position, and sorts those entries
 * with the key comparer. A search binary-searches each word's block of entries that start with it,
 * merges the blocks, and returns the matching items in data order without duplicates. Several
 * words widen the result: an item matching any one of them is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Tortebex.Lormenia.Core.Common
{
    public class Index<T>
    {
        /// <summary>
        /// Uses a case-insensitive comparer both for ordering the index and for ordering the
        /// output.
        /// </summary>
        public Index(IEnumerable<KeyValuePair<string, T>> dict)
            : this(dict, new InsensitiveComparer())
        {
        }

        public Index(IEnumerable<KeyValuePair<string, T>> dict, IComparer<string> comparer)
            : this(dict, comparer, comparer, new NullNormalizer<string>())
        {
        }

        /// <summary>
        /// Input pairs sorted by normalized key with the output comparer; index entries refer to
        /// positions in this list.
        /// </summary>
        private readonly List<KeyValuePair<string, T>> _data;
        /// <summary>
        /// Sorted (word, data position) pairs; a key's first word is covered by the entry for the
        /// whole key.
        /// </summary>
        private readonly List<KeyValuePair<string, int>> _index = new List<KeyValuePair<string, int>>();
        private readonly PairKeyComparer _pairKeyComparer;

        public Index(IEnumerable<KeyValuePair<string, T>> dict, IComparer<string> keyComparer,
                     IComparer<string> outputComparer,
                     INormalizer<string> stringNormalizer)
        {
            // Index entries are ordered by keyComparer and data by normalized key through
            // outputComparer; the normalizer never touches the indexed keys.
            _pairKeyComparer = new PairKeyComparer(keyComparer);
            // sort data using to-be-indexed property and output comparer
            _data = dict.OrderBy(x => stringNormalizer.Normalize(x.Key), outputComparer).ToList();
            BuildIndex();
        }

        public int KeyCount
        {
            // Counts index entries, not data items: a key of three words adds three.
            get { return _index.Count; }
        }

        private void BuildIndex()
        {
            for (var i = 0; i < _data.Count; i++)
            {
                string key = _data[i].Key;
                // Example: "New York City" at data position 3 adds ("New York City", 3), ("York",
                // 3) and ("City", 3); a key of only spaces still adds its full-key entry.
                string[] words = key.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                _index.Add(new KeyValuePair<string, int>(key, i));
                for (var j = 1; j < words.Length; j++)
                {
                    _index.Add(new KeyValuePair<string, int>(words[j], i));
                }
            }

            // Sorting comes after every entry is added, because the binary searches in SearchAll
            // rely on this order.
            _index.Sort(_pairKeyComparer);
        }

        public List<KeyValuePair<string, T>> MultiWordSearch(string words, int topN)
        {
            // Takes the first topN results in data order.
            return MultiWordSearch(words).Take(topN).ToList();
        }

        public IEnumerable<KeyValuePair<string, T>> MultiWordSearch(string words)
        {
            if (string.IsNullOrEmpty(words))
            {
                return _data; // no filtering
            }

            var wordList = words.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Input of only spaces, e.g. "  ", leaves no words and also returns all data.
            if (wordList.Length == 0)
            {
                return _data; // no filtering
            }

            return SearchAll(wordList);
        }

        public List<KeyValuePair<string, T>> Search(string startOfWord, int topN)
        {
            return Search(startOfWord).Take(topN).ToList();
        }

        public IEnumerable<KeyValuePair<string, T>> Search(string startOfWord)
        {
            // The whole string is searched as one prefix, so "new yo" matches "New York" through
            // its full-key entry.
            return String.IsNullOrEmpty(startOfWord) ? _data : SearchAll(startOfWord);
        }

        private IEnumerable<KeyValuePair<string, T>> SearchAll(params string[] words)
        {
            var ranges = new List<Tuple<int, int>>(words.Length);
            foreach (var word in words)
            {
                // BinarySearch may land on any of several equal keys, or it returns the bitwise
                // complement of the insertion point when there is no exact match.
                var firstMatchingItemIndex = _index.BinarySearch(new KeyValuePair<string, int>(word, 0), _pairKeyComparer);
                if (firstMatchingItemIndex < 0)
                {
                    firstMatchingItemIndex = ~firstMatchingItemIndex;
                    if (firstMatchingItemIndex == _index.Count)
                        //the bigger element than we search in was not found
                        continue;

                    if (!_index[firstMatchingItemIndex].Key.StartsWith(word, StringComparison.InvariantCultureIgnoreCase))
                        //there is no matching element, there're only lesser elements
                        continue;
                }
                else // we have found an element index that matches. now we have to navigate to the first element that matches
                {
                    //the match can be in the middle of different words with the same key, eg.: letter a-aaa-aaaa-baaa-bbbb, when searching for 'aa',
                    //the match will be an 'aaa', the first match is 'aa',
                    //so we have to go back to find the first occurance

                    int index = firstMatchingItemIndex - 1;
                    while (index >= 0 && _index[index].Key.Equals(word, StringComparison.InvariantCultureIgnoreCase))
                    {
                        firstMatchingItemIndex = index;
                        index--;
                    }
                }

                //we need the last element that matches with the word, but the last matching element may not be in the array,
                //it can be a bigger that the searched word eg.: if we are search 'aa' then the biggest matching element can be 'aab'

                int lastMatchingKeyIndex = BinarySearchForLastItem(word, firstMatchingItemIndex);
                // Ranges are half-open: from the first matching entry to the index just past the
                // last one.
                ranges.Add(Tuple.Create(firstMatchingItemIndex, lastMatchingKeyIndex));
            }

            // Overlapping ranges from words like "a" and "ab" are merged here; Distinct later
            // drops data positions reached through several entries.
            SqueezeRanges(ranges);
            // Data positions are sorted before Distinct, so results follow the data order, not the
            // index order.
            return
                ranges.SelectMany(range => GetDataIndexes(range.Item1, range.Item2))
                    .OrderBy(i => i)
                    .Distinct().Select(i => _data.ElementAt(i));
        }

        private void SqueezeRanges(List<Tuple<int, int>> ranges)
        {
            if (ranges.Count < 2)
                return;
            // With ranges sorted by start, each one only needs joining with the last range kept;
            // kept ranges move to the front and the tail is removed.
            ranges.Sort((r1, r2) => r1.Item1 - r2.Item1);
            int prev = 0;
            for (int i = 1; i < ranges.Count; i++)
            {
                var joinedRange = JoinRanges(ranges[prev], ranges[i]);
                if (joinedRange != null)
                {
                    ranges[prev] = joinedRange;
                }
                else
                {
                    prev++;
                    ranges[prev] = ranges[i];
                }
            }
            ranges.RemoveRange(prev + 1, ranges.Count - prev - 1);
        }

        private static Tuple<int, int> JoinRanges(Tuple<int, int> a, Tuple<int, int> b)
        {
            // Touching half-open ranges join as well: [0,2) and [2,4) give [0,4); [0,2), [1,3) and
            // [5,6) squeeze to [0,3) and [5,6).
            if (a.Item2 < b.Item1 || b.Item2 < a.Item1)
            {
                return null;
            }
            return Tuple.Create(Math.Min(a.Item1, b.Item1), Math.Max(a.Item2, b.Item2));
        }

        private IEnumerable<int> GetDataIndexes(int firstMatchingKeyIndex, int lastMatchingKeyIndex)
        {
            // The count is last minus first because the last index is exclusive.
            return
                Enumerable.Range(firstMatchingKeyIndex, lastMatchingKeyIndex - firstMatchingKeyIndex).Select(
                    i => _index[i].Value);
        }

        private int BinarySearchForLastItem(string startOfWord, int startIndex)
        {
            // Invariant: the entry at left starts with the word, and right is either past the end
            // or an entry that does not, so right ends as the exclusive end.
            var left = startIndex;
            var right = _index.Count;
            do
            {
                var mid = (right + left)/2;
                if (_index[mid].Key.StartsWith(startOfWord, StringComparison.InvariantCultureIgnoreCase))
                {
                    left = mid;
                }
                else
                {
                    right = mid;
                }
            } while (left + 1 < right);
            // Example with entries aa, aab, ab, b and word "aa": left 0, right 4; mid 2 "ab"
            // fails, so right becomes 2; mid 1 "aab" matches, so left becomes 1; the loop stops
            // and returns 2.
            return right;
        }

        #region Nested type: InsensitiveComparer

        /// <summary>
        /// Adapts System.Collections.CaseInsensitiveComparer to IComparer&lt;string&gt; for the
        /// default constructor.
        /// </summary>
        private class InsensitiveComparer : IComparer<string>
        {
            private readonly CaseInsensitiveComparer _comparer = new CaseInsensitiveComparer();

            #region IComparer<string> Members

            public int Compare(string x, string y)
            {
                return _comparer.Compare(x, y);
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Compares index entries by key only, so the data position in the probe pair never affects
        /// BinarySearch.
        /// </summary>
        internal class PairKeyComparer : IComparer<KeyValuePair<string, int>>
        {
            private readonly IComparer<string> _stringComparer;

            public PairKeyComparer(IComparer<string> stringComparer)
            {
                _stringComparer = stringComparer;
            }

            #region IComparer<KeyValuePair<string,int>> Members

            public int Compare(KeyValuePair<string, int> x, KeyValuePair<string, int> y)
            {
                return _stringComparer.Compare(x.Key, y.Key);
            }

            #endregion
        }
    }
}
