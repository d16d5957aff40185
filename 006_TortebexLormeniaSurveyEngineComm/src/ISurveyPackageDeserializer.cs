using System.IO;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Interface for deserializing a survey package
    /// </summary>
    public interface ISurveyPackageDeserializer
    {
        /// <summary>
        ///  Deserialize a survey package from a file
        /// </summary>
        /// <param name="packageFullPath">Full path of the package</param>
        /// <returns>A SurveyPackage</returns>
        SurveyPackage DeserializeSurveyPackage(string packageFullPath);

        /// <summary>
        /// Deserialize JSON into an object
        /// </summary>
        /// <typeparam name="T">The type to deserialize information to</typeparam>
        /// <param name="bytes">The bytes to deserialize from</param>
        /// <returns>The deserialized object</returns>
        T Deserialize<T>(byte[] bytes);

        /// <summary>
        /// Deserialize JSON from a stream into an object
        /// </summary>
        /// <typeparam name="T">The type to deserialize information to</typeparam>
        /// <param name="stream">The stream to deserialize from</param>
        /// <returns>The deserialized object</returns>
        T Deserialize<T>(Stream stream);
    }
}
