/*
 * Cookie collection built on NameObjectCollectionBase. Get and the indexer return a new empty
 * cookie for any name, while Add, Set, Remove and Clear change nothing, so an added cookie is
 * never returned later.
 */
using System.Collections.Specialized;
using System.Security.Permissions;

namespace System.Web
{
    public class HttpCookieCollection : NameObjectCollectionBase
    {
        public string[] AllKeys { get; set; }

        public bool IsSynchronized { get; private set; }

        public object SyncRoot { get; private set; }

        public HttpCookie Get(string name)
        {
            return new HttpCookie();
        }

        public HttpCookie this[string name]
        {
            get { return Get(name); }
        }

        public void Add(HttpCookie cookie)
        {

        }

        public void Set(HttpCookie cookie)
        {

        }

        public void Remove(string name)
        {
        }

        public void Clear()
        {
        }
    }
}
