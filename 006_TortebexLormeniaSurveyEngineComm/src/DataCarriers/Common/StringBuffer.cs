/*
 * Collects objects in order and joins their string forms in ToString. Before joining,
 * ProcessBufferContents turns each non-null item that is not a DeferredBufferElement into its
 * string. It then calls ToString on each DeferredBufferElement and discards the result. One
 * StringBuilder is reused across ToString calls.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    public class StringBuffer
    {
        private System.Collections.ArrayList v;
        private readonly StringBuilder sb = new StringBuilder();
        public StringBuffer()
        {
            v = new System.Collections.ArrayList();
        }

        public StringBuffer(int initialSize)
        {
            v = new System.Collections.ArrayList(initialSize);
        }

        /// <summary>
        /// Used by Clone to wrap an already copied list.
        /// </summary>
        private StringBuffer(System.Collections.ArrayList arrayList)
        {
            v = arrayList;
        }

        public void append(object o)
        {
            v.Add(o);
        }

        public void append(String o)
        {
            v.Add(o);
        }

        public void insert(int index, object o)
        {
            v.Insert(index, o);
        }

        public void insert(int index, String o)
        {
            v.Insert(index, o);
        }

        /// <summary>
        /// Intended to use in foreach statement
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return v.GetEnumerator();
        }

        public StringBuffer Clone()
        {
            // ArrayList.Clone copies the list but not its items, and the clone gets its own
            // StringBuilder.
            return new StringBuffer((ArrayList)v.Clone());
        }

        public override string ToString()
        {
            ProcessBufferContents();

            int len = v.Count;
            String[] arr = new String[len];

            int totalstrlen = 0;
            for (int i = 0; i < len; ++i)
            {
                // Null items become empty strings. Example: items "a", 5 and null give "a5".
                arr[i] = v[i] != null ? v[i].ToString() : "";
                totalstrlen += arr[i].Length;
            }

            sb.Length = 0;
            // The total length summed in the first loop sizes the builder before any append.
            sb.EnsureCapacity(totalstrlen);
            for (int i = 0; i < len; ++i)
            {
                sb.Append(arr[i]);
            }
            return sb.ToString();
        }

        private void ProcessNotDeferredElements()
        {
            for (int i = 0; i < v.Count; i++ )
            {
                var element = v[i];
                if (element != null && !(element is DeferredBufferElement))
                {
                    // Replaces the item in the list with its string, so later ToString calls reuse
                    // that string.
                    v[i] = element.ToString();
                }
            }
        }

        private void ProcessDeferredElements()
        {
            v.OfType<DeferredBufferElement>().ToList().ForEach(a => a.ToString());
        }

        public void ProcessBufferContents()
        {
            ProcessNotDeferredElements();
            ProcessDeferredElements();
        }

        public void clear()
        {
            v.Clear();
        }
    }
}
