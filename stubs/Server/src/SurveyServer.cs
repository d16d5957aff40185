// Stand-in for the self-completion survey server that the app syncs with (the REST calls built by
// 010 CoreLibrary/Sychronization/Http/HttpRestContextFactory and HttpRequestFactory). Everything it
// serves comes from its folder: surveys/*.json, content/<projectId>/<folder>/*, resources/*,
// settings.json; what the app uploads is kept in received/, one file each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using Lormenia.Capi.Mobile.Common;
using Lormenia.Capi.Mobile.Common.Model;
using Lormenia.Capi.Mobile.Common.Payloads;
using Lormenia.Capi.Mobile.Common.Utils;
using Newtonsoft.Json;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace SurveyServer
{
    public class ServerReply
    {
        public HttpStatusCode StatusCode { get; set; }
        public string ContentType { get; set; }
        public byte[] Body { get; set; }

        public static ServerReply Status(HttpStatusCode statusCode, string text = null)
        {
            return new ServerReply { StatusCode = statusCode, ContentType = "text/plain", Body = Encoding.UTF8.GetBytes(text ?? string.Empty) };
        }

        public static ServerReply Json(object value)
        {
            return new ServerReply { StatusCode = HttpStatusCode.OK, ContentType = "application/json", Body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)) };
        }

        public static ServerReply Text(string text)
        {
            return Status(HttpStatusCode.OK, text);
        }

        public static ServerReply Binary(byte[] bytes)
        {
            return new ServerReply { StatusCode = HttpStatusCode.OK, ContentType = "application/octet-stream", Body = bytes };
        }
    }

    /// <summary>
    /// A token the server handed out: it stands for one respondent of one survey.
    /// </summary>
    public class IssuedToken
    {
        public string ProjectId { get; set; }
        public int RespondentId { get; set; }
        public string Rowguid { get; set; }
    }

    public partial class SurveyServer
    {
        private const string ApiPrefix = "api/selfcompletion/v1/";

        private readonly object _lock = new object();
        private readonly string _folder;
        private readonly Dictionary<string, int> _nextMediaChunk = new Dictionary<string, int>();
        private Dictionary<string, IssuedToken> _tokens;

        public SurveyServer(string folder)
        {
            _folder = Path.GetFullPath(folder);
            Directory.CreateDirectory(SurveysFolder);
            Directory.CreateDirectory(ReceivedFolder);
            Directory.CreateDirectory(FilesFolder);
            ResourceFilesBuilder.WriteMissing(Path.Combine(_folder, "resources"));
            _tokens = File.Exists(TokensFile)
                ? JsonConvert.DeserializeObject<Dictionary<string, IssuedToken>>(File.ReadAllText(TokensFile))
                : new Dictionary<string, IssuedToken>();
        }

        private string SurveysFolder => Path.Combine(_folder, "surveys");
        private string ReceivedFolder => Path.Combine(_folder, "received");
        private string FilesFolder => Path.Combine(_folder, "files");
        private string TokensFile => Path.Combine(_folder, "tokens.json");

        /// <summary>
        /// path is the request path without the leading slash, e.g.
        /// "api/selfcompletion/v1/surveypackage/p1000001".
        /// </summary>
        public ServerReply Handle(string method, string path, IDictionary<string, string> query, string token, string body)
        {
            if (!path.StartsWith(ApiPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return ServerReply.Status(HttpStatusCode.NotFound);
            }

            var segments = path.Substring(ApiPrefix.Length).Trim('/').ToLowerInvariant().Split('/');
            var post = method == "POST";

            lock (_lock)
            {
                try
                {
                    if (post && segments[0] == "token" && segments.Length == 2)
                    {
                        return IssueToken(path.Substring(ApiPrefix.Length).Trim('/').Split('/')[1]);
                    }

                    var issued = FindToken(token);
                    if (issued == null)
                    {
                        return ServerReply.Status(HttpStatusCode.Unauthorized, "Unknown self-completion token");
                    }

                    switch (string.Join("/", segments.Take(2)))
                    {
                        case "surveyinfo":
                            return GetSurveyInfo(issued);
                        case "settings":
                            return GetSettings<SelfCompletionSystemConfigurationSettings>("Settings") ?? ServerReply.Json(new SelfCompletionSystemConfigurationSettings { FeatureToggles = new List<string>() });
                        case "mediaupload/settings":
                            return GetSettings<MobileMediaUploadSettings>("MediaUploadSettings") ?? ServerReply.Json(new MobileMediaUploadSettings());
                        case "resource":
                            return GetResource(query["name"], query["modificationtime"], query["fileexists"]);
                        case "filedownload/filedata":
                            return GetFileData(segments[2], long.Parse(query["offset"], CultureInfo.InvariantCulture), long.Parse(query["bufferSize"], CultureInfo.InvariantCulture));
                        case "filedownload/filecontentcheck":
                            return CheckFileContent(segments[2], query["clienthashvalue"]);
                        case "mediaupload/image":
                            return SaveImage(JsonConvert.DeserializeObject<MobileImageUpload>(body));
                        case "mediaupload/audio":
                            return SaveMediaChunk("audio", JsonConvert.DeserializeObject<MobileAudioUpload>(body));
                        case "mediaupload/video":
                            return SaveMediaChunk("video", JsonConvert.DeserializeObject<MobileVideoUpload>(body));
                        case "eventlog":
                            Receive("eventlog", JsonConvert.DeserializeObject<MobileEventLogs>(body));
                            return ServerReply.Text(bool.TrueString);
                        case "bugreport":
                            Receive("bugreport", JsonConvert.DeserializeObject<MobileBugReport>(body));
                            return ServerReply.Json(new MobileBugReportInfo(true));
                        case "email/normal":
                            Receive("email", JsonConvert.DeserializeObject<List<MobileEmail>>(body));
                            return ServerReply.Json(new MobileEmailInfo(true));
                        case "email/pdf":
                            Receive("pdfemail", JsonConvert.DeserializeObject<List<MobilePdfEmail>>(body));
                            return ServerReply.Json(new MobileEmailInfo(true));
                    }

                    // The project's calls: the token must be one of that project's.
                    if (segments.Length != 2 || !segments[1].Equals(issued.ProjectId, StringComparison.OrdinalIgnoreCase))
                    {
                        return ServerReply.Status(segments.Length == 2 ? HttpStatusCode.Unauthorized : HttpStatusCode.NotFound);
                    }

                    switch (segments[0])
                    {
                        case "surveypackage":
                            return GetSurveyPackage(issued.ProjectId, int.Parse(query["surveyPackageVersion"], CultureInfo.InvariantCulture));
                        case "contentfiles":
                            return GetContentFiles(issued.ProjectId, JsonConvert.DeserializeObject<List<MobileFileSyncPayload>>(body));
                        case "respondentdata":
                            var respondentId = int.Parse(query["respondentId"], CultureInfo.InvariantCulture);
                            return post
                                ? SaveRespondent(issued.ProjectId, respondentId, body)
                                : GetRespondent(issued, respondentId);
                    }

                    return ServerReply.Status(HttpStatusCode.NotFound);
                }
                catch (Exception e) when (e is JsonException || e is FormatException || e is KeyNotFoundException || e is NullReferenceException)
                {
                    return ServerReply.Status(HttpStatusCode.BadRequest, e.Message);
                }
            }
        }

        private Questionnaire FindQuestionnaire(string projectId)
        {
            var path = Path.Combine(SurveysFolder, projectId + ".json");
            return File.Exists(path) ? Questionnaire.Load(path) : null;
        }

        private IEnumerable<Questionnaire> Questionnaires()
        {
            return Directory.EnumerateFiles(SurveysFolder, "*.json").Select(Questionnaire.Load);
        }

        /// <summary>
        /// A token listed in a questionnaire counts as handed out (a link sent beforehand); it gets
        /// its respondent on first use.
        /// </summary>
        private IssuedToken FindToken(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return null;
            }

            if (!_tokens.ContainsKey(token))
            {
                var questionnaire = Questionnaires().FirstOrDefault(q => q.Tokens.Contains(token));
                if (questionnaire == null)
                {
                    return null;
                }

                AddToken(token, questionnaire.ProjectId);
            }

            return _tokens[token];
        }

        private void AddToken(string token, string projectId)
        {
            var respondentIds = _tokens.Values.Where(t => t.ProjectId == projectId).Select(t => t.RespondentId);
            _tokens[token] = new IssuedToken
            {
                ProjectId = projectId,
                RespondentId = respondentIds.DefaultIfEmpty(0).Max() + 1,
                Rowguid = Guid.NewGuid().ToString()
            };
            File.WriteAllText(TokensFile, JsonConvert.SerializeObject(_tokens, Formatting.Indented));
        }

        /// <summary>
        /// The app reads the answer as a JSON string literal.
        /// </summary>
        private ServerReply IssueToken(string projectId)
        {
            var questionnaire = FindQuestionnaire(projectId);
            if (questionnaire == null)
            {
                return ServerReply.Status(HttpStatusCode.NotFound, "No survey " + projectId);
            }

            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            AddToken(token, questionnaire.ProjectId);
            return ServerReply.Json(token);
        }

        private ServerReply GetSurveyInfo(IssuedToken issued)
        {
            var questionnaire = FindQuestionnaire(issued.ProjectId);
            if (questionnaire == null)
            {
                return ServerReply.Status(HttpStatusCode.NotFound, "No survey " + issued.ProjectId);
            }

            var info = questionnaire.SurveyInfo;
            info.ProjectCode = questionnaire.ProjectId;
            info.RespondentId = issued.RespondentId;
            info.FileLibraryCrypticFolder = info.FileLibraryCrypticFolder ?? questionnaire.ProjectId;
            return ServerReply.Json(info);
        }

        private ServerReply GetSettings<T>(string name)
        {
            var path = Path.Combine(_folder, "settings.json");
            if (!File.Exists(path))
            {
                return null;
            }

            var settings = JsonConvert.DeserializeObject<Dictionary<string, Newtonsoft.Json.Linq.JToken>>(File.ReadAllText(path));
            return settings.ContainsKey(name) ? ServerReply.Json(settings[name].ToObject<T>()) : null;
        }

        /// <summary>
        /// A survey whose package version the app already has answers 304; one the server no
        /// longer has answers 204.
        /// </summary>
        private ServerReply GetSurveyPackage(string projectId, int version)
        {
            var questionnaire = FindQuestionnaire(projectId);
            if (questionnaire == null)
            {
                return ServerReply.Status(HttpStatusCode.NoContent);
            }

            if (questionnaire.Version == version)
            {
                return ServerReply.Status(HttpStatusCode.NotModified);
            }

            Dictionary<string, byte[]> files = null;
            BuildSurveyPackage(questionnaire, ref files);
            if (files == null)
            {
                return ServerReply.Status(HttpStatusCode.InternalServerError, "This build of the server has no survey package builder");
            }

            var deploymentId = new ProjectDeploymentId(projectId, false, questionnaire.Version)
            {
                FileContents = Zip(files)
            };
            var guid = StoreFile(Serialize(deploymentId));
            return ServerReply.Json(new MobileSurveyPackageInfo(guid, CommonConstants.CapiPackageDownloadState.PackageNewer)
            {
                Version = questionnaire.Version,
                FileSize = FileSize(guid),
                MaxChunkSize = FileSize(guid)
            });
        }

        /// <summary>
        /// Builds the files of the package's project folder from the questionnaire; left null when
        /// the builder is not part of the build.
        /// </summary>
        partial void BuildSurveyPackage(Questionnaire questionnaire, ref Dictionary<string, byte[]> files);

        /// <summary>
        /// Sends every file of content/&lt;projectId&gt; that the app lacks or has older, as the
        /// ContentFolderPackage[] the app deserializes.
        /// </summary>
        private ServerReply GetContentFiles(string projectId, List<MobileFileSyncPayload> payloads)
        {
            var contentFolder = Path.Combine(_folder, "content", projectId);
            if (!Directory.Exists(contentFolder))
            {
                return ServerReply.Json(new MobileFileDownloadInfo(CommonConstants.CapiFileDownloadState.FileNotFound));
            }

            var packages = new List<ContentFolderPackage>();
            foreach (var folder in Directory.EnumerateDirectories(contentFolder))
            {
                var folderName = Path.GetFileName(folder);
                var stamps = (payloads ?? new List<MobileFileSyncPayload>())
                    .Where(p => string.Equals(p.FolderName, folderName, StringComparison.OrdinalIgnoreCase) && p.SynchronizationFileStamps != null)
                    .SelectMany(p => p.SynchronizationFileStamps).ToList();

                var files = Directory.EnumerateFiles(folder)
                    .Where(f => !stamps.Any(s => s.FileExists
                        && string.Equals(s.Name, Path.GetFileName(f), StringComparison.OrdinalIgnoreCase)
                        && s.ModificationTime.ToUniversalTime() >= File.GetLastWriteTimeUtc(f).AddSeconds(-1)))
                    .Select(f => new SynchronizationFileStamp(Path.GetFileName(f), File.GetLastWriteTimeUtc(f), true) { FileContents = File.ReadAllBytes(f) })
                    .ToArray();

                if (files.Length > 0)
                {
                    packages.Add(new ContentFolderPackage(folderName) { SynchronizationFileStamps = files });
                }
            }

            if (packages.Count == 0)
            {
                return ServerReply.Status(HttpStatusCode.NotModified);
            }

            return FileDownloadInfo(StoreFile(Serialize(packages.ToArray())));
        }

        /// <summary>
        /// A resource the server lacks answers 204; one the app has as new answers 304.
        /// </summary>
        private ServerReply GetResource(string name, string modificationTime, string fileExists)
        {
            var path = Path.Combine(_folder, "resources", Path.GetFileName(name));
            if (!File.Exists(path))
            {
                return ServerReply.Status(HttpStatusCode.NoContent);
            }

            var serverTime = File.GetLastWriteTimeUtc(path);
            if (bool.Parse(fileExists) && DateTimeOffset.Parse(modificationTime, CultureInfo.InvariantCulture).UtcDateTime >= serverTime.AddSeconds(-1))
            {
                return ServerReply.Status(HttpStatusCode.NotModified);
            }

            var stamp = new SynchronizationFileStamp(Path.GetFileName(path), serverTime, true) { FileContents = File.ReadAllBytes(path) };
            return FileDownloadInfo(StoreFile(Serialize(stamp)));
        }

        private ServerReply FileDownloadInfo(Guid guid)
        {
            return ServerReply.Json(new MobileFileDownloadInfo(guid, CommonConstants.CapiFileDownloadState.FileUpdated)
            {
                FileSize = FileSize(guid),
                MaxChunkSize = FileSize(guid)
            });
        }

        private ServerReply GetFileData(string guid, long offset, long bufferSize)
        {
            var path = FilePath(guid);
            if (path == null)
            {
                return ServerReply.Status(HttpStatusCode.NotFound);
            }

            using (var stream = File.OpenRead(path))
            {
                var length = (int)Math.Max(0, Math.Min(bufferSize, stream.Length - offset));
                var bytes = new byte[length];
                stream.Seek(offset, SeekOrigin.Begin);
                stream.ReadExactly(bytes, 0, length);
                return ServerReply.Binary(bytes);
            }
        }

        /// <summary>
        /// The app sends the MD5 of the first 4 KB as dash-separated hex pairs.
        /// </summary>
        private ServerReply CheckFileContent(string guid, string clientHashValue)
        {
            var path = FilePath(guid);
            if (path == null)
            {
                return ServerReply.Status(HttpStatusCode.NotFound);
            }

            var content = File.ReadAllBytes(path);
            var hash = BitConverter.ToString(MD5.HashData(content.AsSpan(0, Math.Min(4096, content.Length))));
            return ServerReply.Json(new MobileFileContentCheckResult { HashValuesMatch = hash == clientHashValue });
        }

        private ServerReply GetRespondent(IssuedToken issued, int respondentId)
        {
            if (issued.RespondentId != respondentId)
            {
                return ServerReply.Status(HttpStatusCode.Unauthorized, "The token is not this respondent's");
            }

            var questionnaire = FindQuestionnaire(issued.ProjectId);
            if (questionnaire == null)
            {
                return ServerReply.Status(HttpStatusCode.NotFound, "No survey " + issued.ProjectId);
            }

            // The respondent's answers are those of its last upload, if any.
            var lastUpload = Directory.EnumerateFiles(ReceivedFolder, $"*-respondentdata-{issued.ProjectId}-{respondentId}.json")
                .OrderBy(f => f, StringComparer.Ordinal).LastOrDefault();
            var data = lastUpload != null ? JsonConvert.DeserializeObject<MobileUpdateInterviewData>(File.ReadAllText(lastUpload)) : null;

            return ServerReply.Json(new SelfCompletionRespondent
            {
                Respondent = new MobileRespondent
                {
                    Rowguid = issued.Rowguid,
                    RespondentId = respondentId,
                    Sid = issued.Rowguid,
                    Description = questionnaire.SurveyInfo.SurveyDescription,
                    RespondentSource = CommonConstants.CapiRespondentSource.Server,
                    ResponseData = data?.ResponseValues ?? new Dictionary<string, string>(),
                    ResponseControlData = data?.ResponseControlValues ?? new Dictionary<string, string>(),
                    ColumnValues = new List<string> { questionnaire.SurveyInfo.SurveyDescription }
                },
                ColumnDefinitions = new List<string> { "SurveyDescription" }
            });
        }

        private ServerReply SaveRespondent(string projectId, int respondentId, string body)
        {
            var data = JsonConvert.DeserializeObject<MobileUpdateInterviewData>(body);
            if (FindQuestionnaire(projectId) == null)
            {
                return ServerReply.Json(new MobileUpdateInterviewDataResult { Result = CommonConstants.CapiUpdateInterviewDataResult.ProjectDoesNotExist });
            }

            var checksum = data.GenerateChecksum();
            Receive($"respondentdata-{projectId}-{respondentId}", data);
            return ServerReply.Json(new MobileUpdateInterviewDataResult { Result = CommonConstants.CapiUpdateInterviewDataResult.Success, Checksum = checksum });
        }

        private ServerReply SaveImage(MobileImageUpload upload)
        {
            if (FindQuestionnaire(upload.ProjectId) == null)
            {
                return ServerReply.Json(new MediaUploadResult { Checksum = string.Empty, IsDataUploadAllowed = false });
            }

            File.WriteAllBytes(NextReceivedFile($"image-{upload.ProjectId}-{Path.GetFileName(upload.ImageId)}"), upload.RawContent);
            return ServerReply.Json(new MediaUploadResult { Checksum = upload.GenerateChecksum(), IsDataUploadAllowed = true });
        }

        /// <summary>
        /// Chunks are appended in order to received/&lt;type&gt;-&lt;uploadId&gt;.part; a chunk
        /// already held answers 304. The last chunk's checksum is that of the whole file: a
        /// mismatch answers 500 and the app starts over.
        /// </summary>
        private ServerReply SaveMediaChunk(string type, MediaUploadBase upload)
        {
            if (FindQuestionnaire(upload.ProjectId) == null)
            {
                return ServerReply.Json(new MediaUploadResult { Checksum = string.Empty, IsDataUploadAllowed = false });
            }

            var key = type + "-" + Path.GetFileName(upload.UploadId);
            var partFile = Path.Combine(ReceivedFolder, key + ".part");
            _nextMediaChunk.TryGetValue(key, out var next);
            if (upload.ChunkIndex == 0)
            {
                File.Delete(partFile);
                next = 0;
            }

            if (upload.ChunkIndex < next)
            {
                return ServerReply.Status(HttpStatusCode.NotModified);
            }

            if (upload.ChunkIndex > next)
            {
                return ServerReply.Status(HttpStatusCode.Conflict, $"Expected chunk {next}");
            }

            using (var stream = new FileStream(partFile, FileMode.Append))
            {
                stream.Write(upload.RawContent, 0, upload.RawContent.Length);
            }

            _nextMediaChunk[key] = next + 1;
            if (!upload.IsLastChunk)
            {
                return ServerReply.Json(new MediaUploadResult { Checksum = string.Empty, IsDataUploadAllowed = true });
            }

            _nextMediaChunk.Remove(key);
            var checksum = SecurityUtil.CreateMd5HashFromFile(partFile);
            if (checksum != upload.Checksum)
            {
                File.Delete(partFile);
                return ServerReply.Status(HttpStatusCode.InternalServerError, "Checksum mismatch");
            }

            File.Move(partFile, NextReceivedFile($"{type}-{upload.ProjectId}-{Path.GetFileName(upload.UploadId)}"));
            return ServerReply.Json(new MediaUploadResult { Checksum = checksum, IsDataUploadAllowed = true });
        }

        /// <summary>
        /// Keeps an upload as received/&lt;number&gt;-&lt;what&gt;.json, numbered in order of
        /// arrival. The payload was parsed first, so only well-formed uploads are kept.
        /// </summary>
        private void Receive(string what, object payload)
        {
            File.WriteAllText(NextReceivedFile(what + ".json"), JsonConvert.SerializeObject(payload, Formatting.Indented));
        }

        private string NextReceivedFile(string name)
        {
            var number = Directory.EnumerateFiles(ReceivedFolder).Count(f => !f.EndsWith(".part", StringComparison.Ordinal)) + 1;
            return Path.Combine(ReceivedFolder, number.ToString("D5", CultureInfo.InvariantCulture) + "-" + name);
        }

        /// <summary>
        /// A file offered for download is named by a Guid made from its content, so the same
        /// content keeps its Guid.
        /// </summary>
        private Guid StoreFile(byte[] content)
        {
            var guid = new Guid(MD5.HashData(content));
            var path = Path.Combine(FilesFolder, guid.ToString());
            if (!File.Exists(path))
            {
                File.WriteAllBytes(path, content);
            }

            return guid;
        }

        private string FilePath(string guid)
        {
            var path = Path.Combine(FilesFolder, Guid.Parse(guid).ToString());
            return File.Exists(path) ? path : null;
        }

        private long FileSize(Guid guid)
        {
            return new FileInfo(Path.Combine(FilesFolder, guid.ToString())).Length;
        }

        private static byte[] Serialize(object value)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return stream.ToArray();
            }
        }

        private static byte[] Zip(Dictionary<string, byte[]> files)
        {
            using (var stream = new MemoryStream())
            {
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Create))
                {
                    foreach (var file in files)
                    {
                        using (var entry = archive.CreateEntry(file.Key).Open())
                        {
                            entry.Write(file.Value, 0, file.Value.Length);
                        }
                    }
                }

                return stream.ToArray();
            }
        }
    }
}
