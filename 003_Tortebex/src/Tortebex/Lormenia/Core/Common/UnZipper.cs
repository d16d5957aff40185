using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ionic.Zlib;

namespace Tortebex.Lormenia.Core.Common
{
    public partial class UnZipper
    {
        public static IEnumerable<string> GetFileEntries(string sourceFilePath)
        {
            return GetFileEntries(sourceFilePath, null);
        }

        /// <summary>
        /// Names of the files in the zip archive; a selection criteria such as "name = *.xml"
        /// keeps only the entries it selects, null keeps all.
        /// </summary>
        public static IEnumerable<string> GetFileEntries(string sourceFilePath, string selectionCriteria)
        {
            using (var zip = Ionic.Zip.ZipFile.Read(sourceFilePath))
            {
                var entries = selectionCriteria == null ? zip.Entries : zip.SelectEntries(selectionCriteria);
                // ToList runs the query while the archive is still open; a deferred query would be
                // enumerated after disposal. Directory entries are left out.
                return entries.Where(entry => !entry.IsDirectory).Select(entry => entry.FileName).ToList();
            }
        }

        public string ByteArray2String(byte[] compressed)
        {
            var uncompressStr = ByteArray2ByteArray(compressed);
            // Expects a compressed UTF-16 text such as String2ByteArray in Zipper produces.
            return Encoding.Unicode.GetString(uncompressStr);
        }

        public byte[] ByteArray2ByteArray(byte[] compressed)
        {
            return ZlibStream.UncompressBuffer(compressed);
        }
    }
}
