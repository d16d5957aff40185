/*
 * Bundles the MIME type, text encoding and body stream used to answer an intercepted request; the
 * constructor sets all three, and outside code can only read them.
 */
using System.IO;
using System.Text;

namespace Lormenia.SurveyEngine.Mobile.Handlers
{
    public class InterceptorResponse
    {
        public Stream Stream { get; private set; }
        public string MimeType { get; private set; }
        public Encoding Encoding { get; private set; }

        public InterceptorResponse(string mimeType, Encoding encoding, Stream stream)
        {
            MimeType = mimeType;
            Encoding = encoding;
            Stream = stream;
        }
    }
}
