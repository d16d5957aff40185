using System.Text;
using Ionic.Zlib;

namespace Tortebex.Lormenia.Core.Common
{
    public partial class Zipper
    {
        public static void ZipFile(string destinationZipFile, string sourceFile, bool includePathInformation) { ZipFiles(destinationZipFile, new[] { sourceFile }, includePathInformation); }
 
        public byte[] ByteArray2ByteArray(byte[] uncompressed)
        {
            return ZlibStream.CompressBuffer(uncompressed);
        }

        public byte[] String2ByteArray(string uncompressed)
        {
            var data = Encoding.Unicode.GetBytes(uncompressed);
            return ByteArray2ByteArray(data);
        }
    }
}
