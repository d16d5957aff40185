/*
 * Wraps ArrayList with lowercase, JavaScript-style array members for survey scripts. Some members
 * mutate the list in place and return the list itself. Others build and return a new
 * SurveyArrayList and leave this list unchanged. The string form is always the comma-joined items.
 */
#region Using Directives
using global::System;
using System.Collections;
using Microsoft.JScript;
#endregion

namespace Tortebex.Lormenia.SurveyEngine.Common;

#region SurveyArrayList class definition

[Serializable()]
public class SurveyArrayList : ArrayList
{
    #region Constructors and Finalizers

    public SurveyArrayList() {}
    public SurveyArrayList(int size) : base(size) {}
    public SurveyArrayList(Array a) : base(a) {}
    #endregion

    #region Properties

    public int length
    {
        get { return Count; }
    }
    #endregion
    #region Methods

    public override string ToString()
    {
        // [1, 2, 3] gives "1,2,3", and null items show as empty text between commas.
        return join();
    }

    public string toString()
    {
        return ToString();
    }
    
    public string valueOf()
    {
        return ToString();
    }

    public string join(string separator)
    {
        // A null separator falls back to a comma, so join() and join(null) give the same result.
        return ArrayListSupport.Join(this, (separator == null) ? "," : separator);
    }

    public string join()
    {
        return join(null);
    }

    public SurveyArrayList reverse()
    {
        Reverse();
        return this;
    }


    /// <summary>
    /// Returns a new SurveyArrayList consisting of this and each item
    /// of the <b>items</b> array, which must not be null. If an item of the array is a collection instead of another object, 
    /// each item of the collection will be included at the position where the collection resides instead of the actual collection.
    /// </summary>
    /// <param name="items">Collection or object to concatenate to this.</param>
    /// <returns></returns>
    public SurveyArrayList concat(params object[] items)
    {
        SurveyArrayList returnValue = new SurveyArrayList();
        returnValue.AddRange(this);
        
        for (int i = 0; i < items.Length; i++)
        {
            // Collections are flattened one level only. concat("a", new[] {1, 2}) appends "a", 1
            // and 2. A string is not an ICollection, so it is added whole.
            if (items[i] is ICollection) returnValue.AddRange((ICollection) items[i]);
            else returnValue.Add(items[i]);
        }
        
        return returnValue;
    }
    
    public object pop()
    {
        // An empty list returns null instead of throwing.
        if (Count > 0)
        {
            object returnValue = this[Count - 1];
            RemoveAt(Count - 1);

            return returnValue;
        }

        return null;
    }

    public int push( params object[] items )
    {
        // push(null) passes a null array, so nothing is added and the current Count is still
        // returned.
        if ( items != null )
            AddRange( items );
        return Count;
    }

    public object shift()
    {
        if (Count > 0)
        {
            object returnValue = this[0];
            RemoveAt(0);

            return returnValue;
        }

        return null;
    }

    public SurveyArrayList unshift(params object[] items)
    {
        InsertRange(0, items);
        return this;
    }

    public SurveyArrayList slice(int start)
    {
        return slice(start, Count);
    }

    public SurveyArrayList slice(int start, int end)
    {
        // Negative values count from the end. With Count 5, slice(-2) gives start 3 and length 2,
        // the last two items. slice(1, -1) gives items 1 to 3. A length of zero or less yields an
        // empty list. Bounds are not clamped, so an out-of-range start or end reaches GetRange,
        // which throws.
        int segment = (start < 0) ? Count + start : start;
        int length = (((end < 0) ? Count + end : end) - segment);
        SurveyArrayList returnValue;

        if (length > 0)
        {
            returnValue = new SurveyArrayList(length);
            returnValue.AddRange(GetRange(segment, length));
        }
        else returnValue = new SurveyArrayList();

        return returnValue;
    }

    public SurveyArrayList sort()
    {
        Sort();
        return this;
    }

    public SurveyArrayList sort(FunctionWrapper functionWrapper)
    {
        // Unlike sort(), this sorts a copy through JScriptArraySupport and leaves the current list
        // in its old order.
        return new SurveyArrayList(JScriptArraySupport.SortArray(ToArray(), functionWrapper));
    }

    public SurveyArrayList splice(int start, int deleteCount, params object[] items)
    {
        // The removed items are copied out before removal, and new items are inserted at start
        // afterwards. start plus deleteCount must lie within Count, or GetRange throws.
        SurveyArrayList returnValue = new SurveyArrayList(deleteCount);

        returnValue.AddRange(GetRange(start, deleteCount));
        RemoveRange(start, deleteCount);

        if (items.Length != 0)
            InsertRange(start, items);

        return returnValue;
    }
    #endregion    
}
#endregion
