/*
 * Sits between Android's Html converter and its SAX parser so that list and style tags can be
 * turned into spans by HtmlTagHandler. On its first HandleTag call it takes over the XML reader's
 * content handler, keeping the old one as _wrapped and remembering the output editable. From then
 * on, each start element is first offered to HtmlTagHandler. Only elements it does not claim are
 * passed on to the wrapped handler, along with all text and other events, and that handler keeps
 * writing into the same editable.
 */
using Android.Text;
using Android.Text.Style;
using Org.Xml.Sax;
using System;
using System.Collections.Generic;

namespace com.lormenia.selfcompapp.tiles.utils
{
    public class HtmlParser : Java.Lang.Object, Android.Text.Html.ITagHandler, Android.Runtime.IJavaObject, global::System.IDisposable, Java.Interop.IJavaPeerable, IContentHandler
    {
        /// <summary>
        /// Holds one entry per open element, true when HtmlTagHandler claimed its start tag.
        /// EndElement pops the entry to decide whether to forward the end tag.
        /// </summary>
        private readonly LinkedList<bool> _tagStatus = new LinkedList<bool>();
        private HtmlTagHandler _handler = new HtmlTagHandler();

        private IContentHandler _wrapped;
        IEditable _text;

        public void HandleTag(bool opening, string tag, IEditable output, IXMLReader xmlReader)
        {
            // The takeover happens only once; later calls do nothing.
            if (_wrapped == null)
            {
                _text = output;
                _wrapped = xmlReader.ContentHandler;
                xmlReader.ContentHandler = this;
                // The element whose start led to this call was already processed by the wrapped
                // handler. It therefore gets an unclaimed entry, and its end tag is forwarded too.
                _tagStatus.AddLast(false);
            }
        }

        public void StartElement(string uri, string localName, string qName, IAttributes attributes)
        {
            var handled = _handler.HandleTag(true, localName, _text, attributes);
            _tagStatus.AddLast(handled);
            if (!handled && _wrapped != null)
            {
                _wrapped.StartElement(uri, localName, qName, attributes);
            }
        }

        /// <summary>
        /// The pop balances the push from StartElement; an end tag is forwarded only when its
        /// start tag was forwarded too.
        /// </summary>
        public void EndElement(string uri, string localName, string qName)
        {
            if (_tagStatus.Count > 0)
            {
                var handled = _tagStatus.Last.Value;
                _tagStatus.RemoveLast();
                if (!handled && _wrapped != null)
                {
                    _wrapped.EndElement(uri, localName, qName);
                }
            }

            // Runs for every end tag, claimed or not. For span and p, the wrapped handler has
            // already seen this end tag.
            _handler.HandleTag(false, localName, _text, null);
        }

        public void SetDocumentLocator(ILocator locator)
        {
            if (_wrapped != null)
            {
                _wrapped.SetDocumentLocator(locator);
            }
        }

        public void StartDocument()
        {
            if (_wrapped != null)
            {
                _wrapped.StartDocument();
            }
        }

        public void EndDocument()
        {
            if (_wrapped != null)
            {
                _wrapped.EndDocument();
            }
        }

        public void StartPrefixMapping(string prefix, string uri)
        {
            if (_wrapped != null)
            {
                _wrapped.StartPrefixMapping(prefix, uri);
            }
        }

        public void EndPrefixMapping(string prefix)
        {
            if (_wrapped != null)
            {
                _wrapped.EndPrefixMapping(prefix);
            }
        }

        /// <summary>
        /// Text goes straight to the wrapped handler, which appends it to the same editable. Marks
        /// that HtmlTagHandler placed at the end of the text therefore end up enclosing it.
        /// </summary>
        public void Characters(char[] ch, int start, int length)
        {
            if (_wrapped != null)
            {
                _wrapped.Characters(ch, start, length);
            }
        }

        public void IgnorableWhitespace(char[] ch, int start, int length)
        {
            if (_wrapped != null)
            {
                _wrapped.IgnorableWhitespace(ch, start, length);
            }
        }

        public void ProcessingInstruction(string target, string data)
        {
            if (_wrapped != null)
            {
                _wrapped.ProcessingInstruction(target, data);
            }
        }

        public void SkippedEntity(string name)
        {
            if (_wrapped != null)
            {
                _wrapped.SkippedEntity(name);
            }
        }
    }
}
