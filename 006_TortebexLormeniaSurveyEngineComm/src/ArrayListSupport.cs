/*
 * Static helpers for ArrayList that join items into one string, split a string into a list, and
 * pad a list with nulls.
 */
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common;

public sealed class ArrayListSupport
{
    private ArrayListSupport() {}

    public static string Join(ArrayList a, string separator)
    {
        int count = a.Count;
        string[] dest = new string[count];

        for (int i = 0; i < count; i++)
        {
            // A null item adds empty text, so ["a", null, "b"] joined with "," gives "a,,b".
            dest[i] = (a[i] == null) ? "" : a[i].ToString();
        }

        return string.Join(separator, dest);
    }

    public static ArrayList Split(string s, string separator)
    {
        // Each character of separator is a delimiter on its own, and empty pieces are kept.
        return new ArrayList(s.Split(separator.ToCharArray()));
    }

    public static void ExtendSize(ArrayList al, int newCapacity)
    {
        int currentSize = al.Count;

        if (newCapacity > currentSize)
        {
            // Pads Count, not Capacity: Count 3 with newCapacity 5 appends two nulls, and any
            // smaller value changes nothing.
            object[] missingElements = new object[newCapacity - currentSize];
            al.InsertRange(currentSize, missingElements);
        }
    }
}
