/*
 * Typed collection of PanelistCredit items built on CollectionBase. Each member casts to or from
 * the untyped List, so CollectionBase's validation and change hooks run for every add, insert, set
 * and remove. The copy constructors append the source items in their existing order.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Panel
{
    [Serializable]
    public class PanelistCreditCollection : CollectionBase
    {
        public PanelistCreditCollection()
        {
        }

        public PanelistCreditCollection(PanelistCreditCollection value)
        {
            this.AddRange(value);
        }

        public PanelistCreditCollection(PanelistCredit[] value)
        {
            this.AddRange(value);
        }

        public PanelistCredit this[int index]
        {
            // An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the underlying
            // list.
            get { return ((PanelistCredit)(List[index])); }
            set { List[index] = value; }
        }

        [WSIgnore]
        public int Add(PanelistCredit value)
        {
            // Returns the index where the item was stored, which is the count before the add.
            return (List.Add(value));
        }

        [WSIgnore]
        public void AddRange(PanelistCredit[] value)
        {
            for (int i = 0; (i < value.Length); i = (i + 1))
            {
                this.Add(value[i]);
            }
        }

        [WSIgnore]
        public void AddRange(PanelistCreditCollection value)
        {
            for (int i = 0; (i < value.Count); i = (i + 1))
            {
                this.Add(value[i]);
            }
        }

        [WSIgnore]
        public bool Contains(PanelistCredit value)
        {
            // Contains, IndexOf and Remove all locate items through the underlying list's Equals
            // comparison.
            return List.Contains(value);
        }

        [WSIgnore]
        public void CopyTo(PanelistCredit[] array, int index)
        {
            List.CopyTo(array, index);
        }

        [WSIgnore]
        public int IndexOf(PanelistCredit value)
        {
            return (List.IndexOf(value));
        }

        [WSIgnore]
        public void Insert(int index, PanelistCredit value)
        {
            List.Insert(index, value);
        }

        [WSIgnore]
        public PanelistCreditEnumerator GetEnumerator()
        {
            return new PanelistCreditEnumerator(this);
        }

        [WSIgnore]
        public void Remove(PanelistCredit value)
        {
            List.Remove(value);
        }
    }
}
