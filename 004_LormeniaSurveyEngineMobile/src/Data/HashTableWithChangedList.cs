/*
 * A Hashtable that also copies every value written through its indexer into ChangedList, so
 * callers can tell which keys were set after loading. The copying constructor and SetInitialValue
 * write through base and are not tracked, and Clear empties both tables.
 */
using System.Collections;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    public class HashtableWithChangedList : Hashtable
    {
        public Hashtable ChangedList { get; }

        public HashtableWithChangedList()
        {
            ChangedList = new Hashtable();
        }

        public HashtableWithChangedList(IDictionary hashtable) : this()
        {
            foreach (var key in hashtable.Keys)
            {
                base[key] = hashtable[key];
            }
        }

        public override void Clear()
        {
            base.Clear();
            ChangedList.Clear();
        }

        public void SetInitialValue(object key, object value)
        {
            base[key] = value;
        }

        public override object this[object key]
        {
            get { return base[key]; }
            set
            {
                base[key] = value;
                // Only this setter records changes; a key set several times keeps just its latest
                // value in ChangedList.
                ChangedList[key] = value;
            }
        }
    }
}
