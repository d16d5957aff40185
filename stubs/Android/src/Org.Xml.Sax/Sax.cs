// Stands in for the Android SDK: the SAX API (Org.Xml.Sax) that Android's Html reader uses.
using Android.Runtime;

namespace Org.Xml.Sax
{
    public interface IAttributes : IJavaObject
    {
        int Length { get; }
        string GetLocalName(int index);
        string GetQName(int index);
        string GetValue(int index);
        string GetValue(string qName);
    }

    /// <summary>
    /// Has no members in this stub, unlike the SDK's Locator, which gives the line, column, public
    /// id and system id.
    /// </summary>
    public interface ILocator : IJavaObject
    {
    }

    public interface IContentHandler : IJavaObject
    {
        void SetDocumentLocator(ILocator locator);
        void StartDocument();
        void EndDocument();
        void StartPrefixMapping(string prefix, string uri);
        void EndPrefixMapping(string prefix);
        void StartElement(string uri, string localName, string qName, IAttributes atts);
        void EndElement(string uri, string localName, string qName);
        void Characters(char[] ch, int start, int length);
        void IgnorableWhitespace(char[] ch, int start, int length);
        void ProcessingInstruction(string target, string data);
        void SkippedEntity(string name);
    }

    public interface IXMLReader : IJavaObject
    {
        IContentHandler ContentHandler { get; set; }
    }
}
