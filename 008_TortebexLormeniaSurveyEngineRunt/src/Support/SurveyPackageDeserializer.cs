/*
 * Reads survey packages and other objects written with BinaryFormatter, using simple assembly
 * names and a surrogate selector from SurveyPackageSerializationSurrogate. Each call builds its
 * own formatter, and the streams these methods open are disposed after reading.
 */
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using Tortebex.Lormenia.SurveyEngine.Common;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
  public class SurveyPackageDeserializer : ISurveyPackageDeserializer
  {
    public SurveyPackage DeserializeSurveyPackage(string packageFullPath)
    {
      var bf = new BinaryFormatter {AssemblyFormat = FormatterAssemblyStyle.Simple, SurrogateSelector = new SurveyPackageSerializationSurrogate().GetSurrogateSelector()};
      // FileShare.Read lets other readers open the same package file while it is being read.
      using (var fs = new FileStream(packageFullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        return (SurveyPackage) bf.Deserialize(fs);
      }
    }

    public T Deserialize<T>(byte[] bytes)
    {
      using (var stream = new MemoryStream(bytes))
      {
        return Deserialize<T>(stream);
      }
    }

    public T Deserialize<T>(Stream stream)
    {
      var bf = new BinaryFormatter {AssemblyFormat = FormatterAssemblyStyle.Simple, SurrogateSelector = new SurveyPackageSerializationSurrogate().GetSurrogateSelector()};
      // The cast throws InvalidCastException when the stored graph is not a T.
      return (T) bf.Deserialize(stream);
    }
  }
}
