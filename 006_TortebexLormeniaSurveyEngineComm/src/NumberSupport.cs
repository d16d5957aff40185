#region Using Directives
using global::System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
#endregion


namespace Tortebex.Lormenia.SurveyEngine.Common;

#region class NumberSupport definition
/// <summary>
/// Holds a shared random number generator.
/// </summary>
public class NumberSupport
{

    public NumberSupport()
    {
    }
    /// <summary>
    /// Static and shared by every caller; backed by the thread-safe shared generator, so concurrent
    /// use is safe.
    /// </summary>
    static public System.Random Random = System.Random.Shared;
}
#endregion

// **************************************************
// * TOOL Function support classes                  *
// **************************************************

#region class Tokenizer declaration
/// <summary>
/// Provides support for JScript like string tokenizing. Uses
/// arrays of delimiter chars. When no delimiters are given, spaces,
/// tabs and line breaks are used.
/// <example>
/// Tokenizer t = new Tokenizer("Use spaces, newlines and tabs");
/// while (t.HasMoreTokens())
///		Debug.WriteLine(t.NextToken());
/// </example>
/// </summary>
public class Tokenizer
{
    private ArrayList elements;
    private int position = -1;
    private string source;

    /// <summary>
    /// Empty tokens are not removed here, so "a  b" gives "a", "", "b"; the delimiter overload
    /// removes them.
    /// </summary>
    public Tokenizer(string source)
    {
        this.elements = new ArrayList();
        this.elements.AddRange(source.Split(new char[] { ' ', '\t', '\n', '\r' }));
        this.source = source;
    }

    public Tokenizer(string source, string delimiters)
    {
        this.elements = new ArrayList();
        this.elements.AddRange(source.Split(delimiters.ToCharArray()));
        RemoveEmptyStrings();
        this.source = source;
    }

    /// <summary>
    /// The number of times that <see cref="NextToken()">NextToken</see> method can be called
    /// successfully.
    /// </summary>

    public int Count
    {
        // Position starts at -1, so before the first NextToken this equals the element count.
        get{ return elements.Count - (position + 1); }
    }
	
    /// <summary>
    /// Returns true if there are more tokens available for consumption.
    /// </summary>
    /// <returns>Yes or no</returns>

    public bool HasMoreTokens()
    {
        // True while at least one element lies after the current position.
        if (position < elements.Count - 1)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Retrieves the next token from the string.
    /// </summary>
    /// <returns>Next token</returns>

    public string NextToken()
    {
        // Past the end this throws rather than returning null, so callers should check
        // HasMoreTokens first.
        if (position + 1 < elements.Count)
        {
            position++;
            return (string) elements[position];
        }
        else
            throw new IndexOutOfRangeException(ExceptionResourceReader.GetExceptionText("SUPPORT_FUNCTIONS_NO_MORE_ELEMENTS"));
    }

    /// <summary>
    /// Retrieves the next token from the string. Uses the provided
    /// delimiter array.
    /// </summary>
    /// <param name="delimiters">Array of delimiter chars</param>
    /// <returns>Next token</returns>

    public string NextToken(string delimiters)
    {
        // Re-splits the whole source without resetting position, so the returned token sits at the
        // old position plus one in the new split, not after the text already read.
        this.elements = new ArrayList();
        this.elements.AddRange(source.Split(delimiters.ToCharArray()));
        RemoveEmptyStrings();
        return NextToken();
    }

    private void RemoveEmptyStrings()
    {
        // Decrementing i after RemoveAt rechecks the index that the next element has moved into.
        for (int i = 0; i < elements.Count; i++)
        {
            if ((string) elements[i] == "")
            {
                elements.RemoveAt(i);
                i--;
            }
        }
    }
}

#endregion
