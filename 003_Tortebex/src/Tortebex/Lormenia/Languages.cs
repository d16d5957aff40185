/*
 * Keeps an ordered set of integer language ids in two stores: an ArrayList that keeps insertion
 * order and a Hashtable for fast membership tests. Every change updates both stores together, so
 * they never disagree. The constructors and the XML setter all go through AddLanguage, which drops
 * duplicates. LanguageIds and the XML getter return fresh arrays in insertion order, so callers
 * cannot change the set through them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using Tortebex.Framework;
using System.Collections.Generic;

namespace Tortebex.Lormenia
{
    [Serializable]
    [WSIgnore]
    public class Languages
    {
        /// <summary>
        /// Insertion order of the ids; every array this class returns is built from it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayList languagesArray;

        /// <summary>
        /// Membership index keyed by id; the values are placeholders and only the keys matter.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Hashtable languagesHash;

        /// <summary>
        /// These element names fix the XML this property reads and writes, so renaming them changes
        /// the serialized form.
        /// </summary>
        [XmlArray(ElementName = "LanuageIds")]
        [XmlArrayItem(ElementName = "LangId")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int[] _Languages_Xml
        {
            [WSIgnore]
            get
            {
                return (int[])languagesArray.ToArray(typeof(int));
            }
            [WSIgnore]
            set
            {
                // Replaces rather than merges: both stores are emptied first, then ids are
                // re-added in array order with duplicates dropped, e.g. [3,1,3] becomes [3,1].
                languagesArray.Clear();
                languagesHash.Clear();
                foreach (int language in value)
                {
                    AddLanguage(language);
                }
            }
        }

        [XmlIgnore]
        public int[] LanguageIds
        {
            [DebuggerStepThrough]
            get { return (int[])languagesArray.ToArray(typeof(int)); }
        }

        [DebuggerStepThrough]
        public Languages()
        {
            languagesArray = new ArrayList();
            languagesHash = new Hashtable();
        }

        [WSIgnore]
        [DebuggerStepThrough]
        public Languages(int language) : this()
        {
            AddLanguage(language);
        }

        [WSIgnore]
        [DebuggerStepThrough]
        public Languages(ArrayList languages) : this()
        {
            foreach (int language in languages)
            {
                this.AddLanguage(language);
            }
        }

        [DebuggerStepThrough]
        public Languages(IEnumerable<int> languages) : this()
        {
            foreach (int language in languages)
            {
                this.AddLanguage(language);
            }
        }

        [DebuggerStepThrough]
        public Languages(IEnumerable languages) : this()
        {
            foreach (int language in languages)
            {
                this.AddLanguage(language);
            }
        }

        [WSIgnore]
        public void AddLanguage(int language)
        {
            // Adding an id that is already present does nothing and keeps its original position.
            if (!languagesHash.Contains(language))
            {
                languagesArray.Add(language);
                languagesHash[language] = new object();
            }
        }

        [WSIgnore]
        public void Remove(int language)
        {
            if (languagesHash.Contains(language))
            {
                // Walks backwards so that RemoveAt does not shift entries that have not been
                // visited yet.
                for (int i = languagesArray.Count - 1; i >= 0; i--)
                {
                    if ((int)languagesArray[i] == language)
                        languagesArray.RemoveAt(i); // NB. Not efficient, but unavoidable to avoid losing ordering
                }
                languagesHash.Remove(language);
            }
        }

        [WSIgnore]
        public bool Contains(int language)
        {
            return languagesHash.Contains(language);
        }

        /// <summary>
        /// Retruns an ArrayList with languages containing languages 
        /// intersecting the languages of the paremeter list
        /// and the current Languages Hashtable
        /// </summary>
        [WSIgnore]
        public ArrayList CreateIntersectionLanguages(int[] languages, int fallbackLanguage)
        {
            // The result follows the order of the languages argument, not this set's order. An id
            // is kept when it is in this set or equals fallbackLanguage; e.g. this set {1,2},
            // languages [3,2,9] and fallback 9 give [2,9]. Ids repeated in the argument are
            // repeated in the result.
            ArrayList resultingLanguages = new ArrayList();
            foreach (int intersectLanguage in languages)
            {
                if (this.languagesHash.Contains(intersectLanguage) || intersectLanguage == fallbackLanguage)
                {
                    resultingLanguages.Add(intersectLanguage);
                }
            }
            return resultingLanguages;
        }

    }
}
