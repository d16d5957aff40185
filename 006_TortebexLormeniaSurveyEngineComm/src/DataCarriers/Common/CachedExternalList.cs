using System;
using System.Collections.Generic;
using System.Data;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Framework.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    /// <summary>
    ///     Holds external list in memory. Provides access methods to external lists.
    /// </summary>
    public class CachedExternalList
    {
        
        /// <summary>
        /// Precode dictionary: maps a precode text to an ordinal position
        /// </summary>
        private readonly Dictionary<string, int> m_PrecodeDictionary = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Label dictionary: maps:
        /// o the ordinal position of a precode
        /// o to a list of its labels
        /// this list is indexed by language index (ie note those array bounds below)
        /// </summary>
        private readonly Dictionary<int, List<string>> m_LabelDictionary = new Dictionary<int, List<string>>();

        /// <summary>
        ///  getting initialized in constructor, no sync needed
        /// </summary>
        private readonly Dictionary<int, int> m_surveyToExternalListLanguage = new Dictionary<int, int>();
        
        private Dictionary<string, int> PrecodeDictionary
        {
            get { return m_PrecodeDictionary; }
        }

        private Dictionary<int, List<string>> LabelDictionary
        {
            get { return m_LabelDictionary; }
        }

        /// <param name="content">
        /// It is assumed that the columns named __l&lt;SurveyLanguage&gt; exist
        /// in the external list and these are placed after the id column 
        /// </param>
        public CachedExternalList(DataTable content)
        {
            // Maps each "__l<n>" column name to its language index so every row can fill the label
            // list of that language.
            Dictionary<string, int> targetColumns2Language = new Dictionary<string, int>();

            //Create the language dictionaries based on the Columns in this table that start with "__l"
            foreach (DataColumn column in content.Columns)
            {
                if (column.ColumnName.StartsWith("__l"))
                {
                    // The text after "__l" must be an integer, otherwise int.Parse throws and the
                    // list cannot be built.
                    int language = int.Parse(column.ColumnName.Substring(3));
                    this.LabelDictionary.Add(language, new List<string>());
                    targetColumns2Language.Add(column.ColumnName, language);

                    // Each language found in the table is registered to itself, so a survey
                    // language with the same index resolves without explicit registration.
                    m_surveyToExternalListLanguage[language] = language;
                }
            }

            //Add all the codes+labels from the external source/table to the LabelDictionary
            //The precodeSequence is simply used to match up the labels in the different languages
            int precodeSequence = 0;
            foreach (DataRow crt in content.Rows)
            {
                // Every row needs a string "id" value; a DBNull id fails the cast, and a duplicate
                // id (compared case-insensitively) makes Add throw.
                string precode = (string) crt["id"];
                // The sequence number is the index of this row's label in every language list, so
                // all label lists stay aligned with the precodes.
                this.PrecodeDictionary.Add(precode, precodeSequence++);

                foreach (KeyValuePair<string, int> pair in targetColumns2Language)
                {
                    // A missing label (DBNull) is stored as an empty string so the list position
                    // still matches the precode sequence.
                    string label = String.Empty;
                    if ((crt[pair.Key] is DBNull) == false)
                        label = (string) crt[pair.Key];

                    LabelDictionary[pair.Value].Add(label);
                }
            }
        }


        /// <summary>
        ///     Method that masks the external lists
        /// </summary>        
        /// <param name="maskItems">
        ///     Items to mask <code>null</code> means all items
        ///     must contain a cloned array
        /// </param>
        /// <param name="language">Index of the language to be used in a performed lookup</param>
        /// <param name="limitOutput">
        ///     disables populating the list with all codes and labels from external source (precodes/labels count is limited with DynamicAnswerList.MaxAnswersConst +1)
        /// </param>
        /// <returns>An array with pairs ( code, label = list[code] )</returns>
        public string[] GetMaskedItems(string[] maskItems, int language, bool limitOutput)
        {
            string[] results;
            int next = 0;

            // Basic validation
            if (LabelDictionary.ContainsKey(language) == false)
                throw new SurveyEngineException("Invalid language " + language.ToString() + " in external table access");

            // Two slots per precode: code followed by label. For example, 10 precodes give a limit
            // of 20.
            int limit = PrecodeDictionary.Count*2;

            // When output is limited and the list has more codes than allowed, one code more than
            // the maximum is returned; with a maximum of 50 the limit is 102 slots.
            if (limitOutput && PrecodeDictionary.Count > SurveyInfo.MaxAnswersInDynamicAnswerLists)
                limit = (SurveyInfo.MaxAnswersInDynamicAnswerLists + 1)*2;

            if (maskItems == null)
            {
                // When output is limited the array is allocated at the limit, so trailing slots
                // can only stay null if fewer pairs fit.
                results = new string[limit];
                foreach (KeyValuePair<string, int> pair in PrecodeDictionary)
                {
                    // Retrieve the actual label
                    string label = LabelDictionary[language][pair.Value];

                    results[next++] = pair.Key;
                    results[next++] = label;                    
                    // Stops once the slot limit is reached, so the limited output never overruns
                    // the array.
                    if (next >= limit)
                        break;
                }
                return results;
            }

            // An empty mask returns an empty array rather than all items, unlike a null mask.
            if (maskItems.Length == 0)
                return new string[0];

            // Sized for the case where every mask item is found; missing items leave unused slots
            // that are trimmed at the end.
            results = new string[maskItems.Length*2];

            // A small mask is looked up key by key; a large mask is checked while walking the
            // whole list.
            if (ShouldPerformDictionaryLookup((Set<string>) maskItems, PrecodeDictionary.Count))
            {
                // Lookup order may matter => use SortedList to order by precode

                SortedList<int, string> sortedList = new SortedList<int, string>();
                // The SortedList keyed by sequence returns matches in list order whatever the mask
                // order; a mask with the same code twice keeps a single entry for that code.
                foreach (string key in maskItems)
                    if (PrecodeDictionary.ContainsKey(key))
                        sortedList[PrecodeDictionary[key]] = key;

                foreach (KeyValuePair<int, string> pair in sortedList)
                {
                    // Retrieve the actual label
                    string label = LabelDictionary[language][pair.Key];

                    results[next++] = pair.Value; 
                    results[next++] = label;                    
                }
            }
            else
            {
                // for maximal efficiency use the same method as the FindRow method uses to assemble the
                // match list i.e. go through all the indexes and look up in the mask list                

                Set<string> maskItemSet = new Set<string>(StringComparer.InvariantCultureIgnoreCase, maskItems);

                // Walking the precode dictionary yields matches in its enumeration order, and a
                // repeated mask item is matched only once.
                foreach (KeyValuePair<string, int> pair in PrecodeDictionary)
                {
                    if (maskItemSet.Contains(pair.Key))
                    {
                        string label = LabelDictionary[language][pair.Value];
                        results[next++] = pair.Key;
                        results[next++] = label;                        
                    }
                }
            }

            // truncate the unused slots
            // This is needed in cases: "a", "missing", "c" with language "de"
            if (results.Length > next)
            {
                // The result holds only the filled code and label pairs, so callers never see null
                // slots from codes that were not found.
                string[] truncated = new string[next];
                Array.Copy(results, truncated, next);
                return truncated;
            }
            return results;
        }

        #region External List language handling

        /// <summary>
        ///     Returns <code>external translation language</code> if it has been registered for the given <code>surveyLangauge</code>.
        ///     If the <code>surveyLanguage</code> has not been translated an empty value is returned.
        /// </summary>
        /// <param name="surveyLangauge">A language used in the current survey.</param>
        public int? GetExternalListLanguageIfRegistered(int surveyLangauge)
        {
            int value;
            // Returns null when the survey language has no registered mapping, so the caller can
            // tell it apart from language 0.
            if (m_surveyToExternalListLanguage.TryGetValue(surveyLangauge, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        ///     Registers <code>surveyLangauge</code> to <code>externalListLangauge</code>.
        /// </summary>
        /// <param name="surveyLangauge">The language used in the survey.</param>
        /// <param name="externalListLangauge">External List language used for labels.</param>
        public void RegisterSurveyToExternalListLanguage(int surveyLangauge, int externalListLangauge)
        {
            // A later registration replaces an earlier one, including the self-mapping made in the
            // constructor.
            m_surveyToExternalListLanguage[surveyLangauge] = externalListLangauge;
        }

        #endregion

        #region Util methods

        private static bool ShouldPerformDictionaryLookup(Set<string> maskItems, int totalCount)
        {
            if (maskItems == null)
                return false;

            int maskCount = maskItems.Count;
            // The dictionary lookup is used only when mask items times 4 is at most the total;
            // with 100 codes a mask of 25 uses lookups and a mask of 26 walks the list.
            if ((maskCount*4) > totalCount)
            {
                // say we have <100,?100 when is it faster to do a dictionary lookup for the given items than to go through the external table
                // when: inputs*4 < list.Count
                return false;
            }

            return true;
        }

        #endregion
    }
} 
