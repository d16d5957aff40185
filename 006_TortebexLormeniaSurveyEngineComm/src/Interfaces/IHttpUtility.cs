/*
 * Mirrors the common HttpUtility encode and decode helpers, with overloads taking a
 * System.Text.Encoding, plus query string parsing into a NameValueCollection.
 */
using System.Collections.Specialized;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IHttpUtility
  {
    string HtmlEncode(string s);
    string HtmlDecode(string s);
    string UrlPathEncode(string s);
    string UrlDecode(string s);
    string UrlEncode(string s);
    string UrlDecode(string s, System.Text.Encoding e);
    string UrlEncode(string s, System.Text.Encoding e);
    string HtmlAttributeEncode(string s);
    NameValueCollection ParseQueryString(string query);
    string HtmlEncode(object o);
  }
}
