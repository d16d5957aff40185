using System.Collections.Specialized;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Represents a collection of associated String keys and String values
    /// that can be accessed either by the key or index.
    /// </summary>
    /// <see cref="NameValueCollection"/>
    public interface IJavascriptNameValueCollection
    {
        /// <summary>
        /// Script-facing counterpart of NameValueCollection; one name can hold several values,
        /// which GetValues returns.
        /// </summary>
        string[] AllKeys { get; }
        void Add(IJavascriptNameValueCollection collection);
        void Add(string name, string value);
        void Clear();
        string Get(string name);
        string[] GetValues(string name);
        bool HasKeys();
        string item(string name);
        void Remove(string name);
        void Set(string name, string value);
        string ToString();
    }
}
