/*
 * Turns an object into a GZip-compressed BinaryFormatter payload and back, installing the same
 * surrogate selector on both sides so that surrogate-handled types round-trip. Packing serializes
 * into one memory stream, copies those bytes through a GZip stream into a second stream, and
 * returns that buffer. Unpacking streams the bytes through GZip decompression straight into the
 * formatter.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public static class BinarySerializer
	{
		public static byte[] SerialiazeAndPack<T>(T obj)
		{
			int unpackedSize;
			return SerialiazeAndPack(obj, out unpackedSize);
		}

		public static byte[] SerialiazeAndPack<T>(T obj, out int unpackedSize)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.SurrogateSelector = new SurveyPackageSerializationSurrogate().GetSurrogateSelector();

			unpackedSize = 0;
			using (MemoryStream inputStreamWrapper = new MemoryStream())
			{
				using (MemoryStream zippedStreamWrapper = new MemoryStream())
				{
					formatter.Serialize(inputStreamWrapper, obj);

					inputStreamWrapper.Seek(0, SeekOrigin.Begin);
					// Reports the uncompressed length to callers of the out overload; the
					// single-argument overload discards it.
					unpackedSize = (int) inputStreamWrapper.Length;

					GZipStream zippedStream = new GZipStream(zippedStreamWrapper, CompressionMode.Compress);

					byte[] outputArr = inputStreamWrapper.ToArray();
					zippedStream.Write(outputArr, 0, outputArr.Length);
					// Closing the GZip stream flushes its final compressed block, so the buffer
					// must not be read before this.
					zippedStream.Close();

					return zippedStreamWrapper.ToArray();
				}
			}
		}

        public static T DeserialiazeWithUnpack<T>(byte[] bytes)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.SurrogateSelector = new SurveyPackageSerializationSurrogate().GetSurrogateSelector();

            using (MemoryStream inputStreamWrapper = new MemoryStream(bytes))
            {
                using (GZipStream unzippedStream = new GZipStream(inputStreamWrapper, CompressionMode.Decompress))
                {
                    return (T)formatter.Deserialize(unzippedStream);
                }
            }
        }
	}
}
