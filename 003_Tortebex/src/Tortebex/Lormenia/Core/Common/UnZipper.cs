using System.Collections.Generic;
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

        public string ByteArray2String(byte[] compressed)
        {
            var uncompressStr = ByteArray2ByteArray(compressed);
            return Encoding.Unicode.GetString(uncompressStr);
        }

        public byte[] ByteArray2ByteArray(byte[] compressed)
        {
            return ZlibStream.UncompressBuffer(compressed);
        }
    }
}
