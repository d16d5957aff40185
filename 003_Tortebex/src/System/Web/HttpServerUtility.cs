namespace System.Web
{
    /// <summary>
    /// Each method forwards directly to the matching HttpUtility method, so null and empty input
    /// behave exactly as HttpUtility defines them.
    /// </summary>
    public class HttpServerUtility
    {
        //
        // Summary:
        //     Returns a string that has been URL decoded.
        //
        // Parameters:
        //   value:
        //     The string to decode.
        //
        // Returns:
        //     The decoded text.
        public string UrlDecode(string value)
        {
            // Decodes "%20" and "+" to a space, so "a+b%21" becomes "a b!".
            return HttpUtility.UrlDecode(value);
        }

        //
        // Summary:
        //     URL encodes a string.
        //
        // Parameters:
        //   value:
        //     The text to URL encode.
        //
        // Returns:
        //     The encoded text.
        public string UrlEncode(string value)
        {
            // Encodes a space as "+", so "a b&c" becomes "a+b%26c".
            return HttpUtility.UrlEncode(value);
        }

        //
        // Summary:
        //     HTML decodes a string.
        //
        // Parameters:
        //   value:
        //     The text to HTML decode.
        //
        // Returns:
        //     The decoded text.
        public string HtmlDecode(string value)
        {
            return HttpUtility.HtmlDecode(value);
        }

        //
        // Summary:
        //     HTML encodes a string and returns the encoded string.
        //
        // Parameters:
        //   value:
        //     The text string to encode.
        //
        // Returns:
        //     The HTML-encoded text.
        public string HtmlEncode(string value)
        {
            return HttpUtility.HtmlEncode(value);
        }
    }
}
