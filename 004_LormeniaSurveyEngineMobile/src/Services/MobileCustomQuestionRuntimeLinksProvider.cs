/*
 * Resolves the runtime files of a custom question. It reads the question's metadata.json from the
 * file library and turns each path listed there into a URL. GetRuntimeLinks gets the payload from
 * ReadMetadata, then TransformUrl rewrites the component, scripts and styles under a prefix built
 * from the company folder and question id. The nested classes define the JSON shape that the
 * metadata is read into.
 */
using Newtonsoft.Json;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Lormenia.SurveyEngine.Mobile.API;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class MobileCustomQuestionRuntimeLinksProvider : ICustomQuestionRuntimeLinksProvider
    {
        private const string CustomQuestionsFolder = "customquestions";
        private const string MetadataFilename = "metadata.json";

        /// <summary>
        /// Relative paths get the prefix: folder "abc", question "q1" and script "js/app.js" give
        /// "/isa/abc/customquestions/q1/js/app.js". Missing script or style lists give empty
        /// arrays.
        /// </summary>
        public CustomQuestionRuntimeLinks GetRuntimeLinks(string customQuestionId, string crypticCompanyFolder)
        {
            var payload = ReadMetadata(customQuestionId, crypticCompanyFolder);

            var urlPrefix = "/isa/" + crypticCompanyFolder + "/customquestions/" + customQuestionId;
            return new CustomQuestionRuntimeLinks
            {
                EntryPoint = TransformUrl(payload.RuntimeEntryPoint.Component, urlPrefix),
                Scripts = payload.RuntimeEntryPoint?.Deps?.Scripts?.Select(x => TransformUrl(x, urlPrefix)).ToArray() ?? new string[0],
                Styles = payload.RuntimeEntryPoint?.Deps?.Styles?.Select(x => TransformUrl(x, urlPrefix)).ToArray() ?? new string[0],
            };
        }

        private static CustomQuestionPayload ReadMetadata(string customQuestionId, string crypticCompanyFolder)
        {
            //Custom Questions always in lowercase in folderstructure
            var relativeInternalPath = Path.Combine(crypticCompanyFolder, CustomQuestionsFolder, customQuestionId).ToLower();
            // The lowercased relative path is joined onto the file library root; a missing
            // metadata file makes File.ReadAllText throw.
            var path = Path.Combine(SurveyEnginePathProvider.Current.FileLibrary, relativeInternalPath);

            var metadataText = File.ReadAllText(Path.Combine(path, MetadataFilename));
            return JsonConvert.DeserializeObject<CustomQuestionPayload>(metadataText);
        }

        /// <summary>
        /// Null or empty input gives null; anything starting with "http", https included, is kept
        /// unchanged.
        /// </summary>
        private static string TransformUrl(string url, string urlPrefix)
        {
            if (string.IsNullOrEmpty(url)) return null;
            return url.StartsWith("http")
                ? url
                : urlPrefix + "/" + url;
        }

        public class CustomQuestionPayload
        {
            public RuntimeEntryPoint RuntimeEntryPoint { get; set; }
        }

        public class RuntimeEntryPoint
        {
            public string Component { get; set; }
            public Dependencies Deps { get; set; }
        }

        public class Dependencies
        {
            public IEnumerable<string> Scripts { get; set; }
            public IEnumerable<string> Styles { get; set; }
        }
    }
}
