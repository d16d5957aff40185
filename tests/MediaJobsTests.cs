using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using BitmapFactory = Android.Graphics.BitmapFactory;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using com.lormenia.selfcompapp;
using com.lormenia.selfcompapp.activities;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Scheduler;
using CoreLibrary.Sychronization;
using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Lormenia.SurveyEngine.Platform.Android;
using SurveyServer;
using Tortebex.Lormenia.SurveyEngine.Common;
using SkiaSharp;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Media questions: the page's capture URL reaches the app's upload managers, the
    /// stand-in camera or microphone hands back its file, the app saves it and records it for
    /// upload, and the page shows the answer. The app is process-wide, so these tests share
    /// Part010's collection and start the app's core on a fresh data folder each time.
    /// </summary>
    [Collection("Part010")]
    public class MediaJobsTests : IDisposable
    {
        private const string ProjectId = "p13";
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "mediajobs_" + Guid.NewGuid().ToString("N"));

        private readonly int _serverInfoId;
        private readonly SurveyEnginePathProvider _pathProvider;
        private SurveyActivity _surveyScreen;
        private int _respondentId;

        public MediaJobsTests()
        {
            TestApp.StartOnNewDataFolder();

            // The server the survey comes from, and the project database its download creates.
            _serverInfoId = MultiServerManager.Instance.InitializeServer("media.test").Id;
            _pathProvider = MultiServerManager.Instance.GetPathProvider(_serverInfoId);
            SurveyEnginePathProvider.SetCurrentPathProvider(_pathProvider);
            new AppDatabaseManager(_pathProvider).CreateProjectDatabase(ProjectId);
            Looper.MainLooper.BindCurrentThread();
        }

        private string HostFile(string name, byte[] content)
        {
            var path = Path.Combine(Directory.CreateDirectory(Root).FullName, Guid.NewGuid().ToString("N") + name);
            File.WriteAllBytes(path, content);
            return path;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                AndroidHost.RunMainThreadWork();
                Thread.Sleep(20);
            }

            return condition();
        }

        /// <summary>
        /// A downloaded survey (the package the server stand-in builds from the questionnaire, the
        /// resource files the app downloads beside it, the survey and its entry) opened in the
        /// survey screen as the survey list opens it; waits for the first page.
        /// </summary>
        private SurveyEngineWebView OpenSurveyScreen(string questionsJson)
        {
            var projectPath = _pathProvider.GetProjectPath(ProjectId);
            var questionnaireFile = Path.Combine(projectPath, ProjectId + ".json");
            File.WriteAllText(questionnaireFile, "{ \"SurveyInfo\": { \"SurveyName\": \"Media\", \"LanguageId\": 9 }, \"Questions\": " + questionsJson + " }");
            foreach (var file in new SurveyPackageBuilder(Questionnaire.Load(questionnaireFile)).Build())
            {
                File.WriteAllBytes(Path.Combine(projectPath, file.Key), file.Value);
            }

            foreach (var file in ResourceFilesBuilder.Build())
            {
                File.WriteAllBytes(Path.Combine(_pathProvider.SurveysRoot, file.Key), file.Value);
            }
            // The app ships the script wrappers of its engine and deploys them beside the downloaded files.
            File.Copy(Path.Combine(SyncJobsTests.RepositoryRoot(), "010_CoreLibrary", "Assets", "StandardCodeWrappers.js"), Path.Combine(_pathProvider.SurveysRoot, "StandardCodeWrappers.js"), true);

            ResourceCache.Clear();
            var entry = new MobileSurveyEntry { ServerInfoId = _serverInfoId, ProjectId = ProjectId, Created = DateTime.Now };
            entry.CurrentRespondentId = _respondentId = new RespondentDataManager(_pathProvider).InsertRespondent(ProjectId, Respondent.CreateMultiCompletion("[]")).RespondentId;
            entry.SetCompletedRespondentIdList(new List<int>());
            new CoreDatabaseManager().Perform(connection =>
            {
                connection.Insert(new MobileSurvey { ServerInfoId = _serverInfoId, ProjectId = ProjectId, SurveyName = "Media", SyncStatus = SurveySyncStatus.Ready, Version = 1, ServerVersion = 1, MaxCompletionCount = 5 });
                connection.Insert(entry);
            });
            new AppPrefDataManager().SetPref(AppPrefKeys.CurrentOpenedSurveyEntryId, entry.Id);

            _surveyScreen = new SurveyActivity();
            _surveyScreen.PerformCreate(null);
            _surveyScreen.PerformStart();
            _surveyScreen.PerformResume();
            SurveyEngineWebView web = null;
            Assert.True(WaitFor(() => (web = Views(_surveyScreen.Window.DecorView).OfType<SurveyEngineWebView>().FirstOrDefault()) != null && web.Html != null && web.Html.Contains("\"questionId\"")));
            lock (AndroidHost.StartedActivities)
            {
                AndroidHost.StartedActivities.Clear();
            }

            return web;
        }

        public void Dispose()
        {
            if (_surveyScreen != null)
            {
                _surveyScreen.PerformPause();
                _surveyScreen.PerformStop();
                _surveyScreen.PerformDestroy();
            }
        }

        private static IEnumerable<View> Views(View view)
        {
            yield return view;
            for (var i = 0; view is ViewGroup group && i < group.ChildCount; i++)
            {
                foreach (var inner in Views(group.GetChildAt(i)))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>The activity the app asked to start, taken off the host's list.</summary>
        private static ActivityStart TakeStartedActivity()
        {
            ActivityStart start = null;
            Assert.True(WaitFor(() => { lock (AndroidHost.StartedActivities) { return (start = AndroidHost.StartedActivities.LastOrDefault()) != null; } }));
            lock (AndroidHost.StartedActivities)
            {
                AndroidHost.StartedActivities.Clear();
            }
            return start;
        }

        [Fact]
        public void SurveyScreen_PageScriptsSendTheTappedAnswersAndTheButtonsThroughTheWebViewClientToTheEngine()
        {
            // On the survey screen the app's page scripts put the tapped answers into the page's
            // GET form, which goes to the app's client and on to the page handler.
            var web = OpenSurveyScreen("[ { \"Id\": \"q1\", \"Type\": \"single\", \"Title\": \"Own a phone?\", \"Answers\": [ \"Yes\", \"No\" ], \"Required\": true }, { \"Id\": \"q2\", \"Type\": \"multi\", \"Title\": \"Apps?\", \"Answers\": [ \"Mail\", \"Maps\" ] } ]");

            // An empty required answer comes back with its error.
            Assert.True(web.Tap("Next"));
            Assert.True(WaitFor(() => web.PageText.Contains("Please answer this question.")));

            web.Tap("Yes");
            web.Tap("Next");
            Assert.True(WaitFor(() => web.PageText.Contains("Apps?")));
            web.Tap("Maps");

            // Back keeps the answers of both pages.
            web.Tap("Back");
            Assert.True(WaitFor(() => web.PageText.Contains("[x] Yes")));
            web.Tap("Next");
            Assert.True(WaitFor(() => web.PageText.Contains("[x] Maps")));
            Assert.DoesNotContain("[x] Mail", web.PageText);
        }

        [Fact]
        public void PhotoQuestion_CameraPictureIsSavedQueuedForUpload_AndThePageShowsIt()
        {
            // The camera's picture: a 1280x960 PNG of a grainy gradient, far over the size limit (with
            // no server limits set, 200 KB and 640x480).
            var photo = new SKBitmap(1280, 960);
            var grain = new Random(7);
            for (var y = 0; y < photo.Height; y++)
            {
                for (var x = 0; x < photo.Width; x++)
                {
                    photo.SetPixel(x, y, new SKColor((byte)(x / 8 + grain.Next(4)), (byte)(y / 6 + grain.Next(4)), (byte)grain.Next(4)));
                }
            }

            var png = photo.Encode(SKEncodedImageFormat.Png, 100).ToArray();
            Assert.True(png.Length > 200 * 1024);
            AndroidHost.CameraImageFile = HostFile("photo.png", png);
            var web = OpenSurveyScreen("[ { \"Id\": \"q7\", \"Type\": \"image\", \"Title\": \"Take a photo of your phone.\" }, { \"Id\": \"q8\", \"Type\": \"open\", \"Title\": \"Anything else?\" } ]");
            Assert.Contains("\"questionId\":\"q7\"", web.Html);

            // The page's photo button offers the camera or the gallery; the camera hands back its picture.
            Assert.True(web.Tap(".cf-image-upload-answer__upload-button"));
            Dialog dialog = null;
            Assert.True(WaitFor(() => (dialog = AndroidHost.ShowingDialogs.LastOrDefault()) != null));
            Views(dialog.ContentView).OfType<TextView>().Single(t => t.Text == "Take photo").PerformClick();
            string script = null;
            Assert.True(WaitFor(() => (script = web.ExecutedJavascript.FirstOrDefault(j => j.StartsWith("__SetUploadedImage"))) != null));
            var images = new ImageUploadDataManager(_pathProvider);
            Assert.True(WaitFor(() => images.GetImages(ProjectId).Count == 1));
            var image = images.GetImages(ProjectId).Single();
            Assert.Equal("q7", image.QuestionId);
            Assert.False(image.IsUploaded);
            var imagePath = _pathProvider.GetImageUploadPath(ProjectId, image.ImageId);
            Assert.True(File.Exists(imagePath));
            // Reduced to the limits, with a thumbnail of the thumbnail size.
            Assert.True(new FileInfo(imagePath).Length <= 200 * 1024);
            var size = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(imagePath, size);
            Assert.Equal((640, 480, "image/jpeg"), (size.OutWidth, size.OutHeight, size.OutMimeType));
            BitmapFactory.DecodeFile(_pathProvider.GetImageUploadThumbPath(ProjectId, image.ImageId), size);
            Assert.Equal((100, 75), (size.OutWidth, size.OutHeight));
            Assert.Equal("__SetUploadedImage('q7','" + image.ImageId + "','" + imagePath + "')", script);

            // The page's script sends the image id as the question's answer; back on the page, the
            // engine shows the saved picture.
            web.Tap("Next");
            Assert.True(WaitFor(() => web.Html.Contains("\"questionId\":\"q8\"")));
            web.Tap("Back");
            Assert.True(WaitFor(() => web.Html.Contains("\"imagePreviewUrl\":\"file:///" + imagePath + "\"")));
        }

        /// <summary>
        /// The scanner's code and the location reach the page's script as the device gave them:
        /// the web view escapes them for the script itself.
        /// </summary>
        [Fact]
        public void ScannedCodeAndLocation_ReachThePageAsTheDeviceGaveThem()
        {
            AndroidHost.BarcodeValue = "https://shop.test/?item=7&size=M";
            AndroidHost.Latitude = 51.5;
            AndroidHost.Longitude = -0.125;
            var web = OpenSurveyScreen("[ { \"Id\": \"q10\", \"Type\": \"barcode\", \"Title\": \"Scan the box.\" }, { \"Id\": \"q11\", \"Type\": \"geolocation\", \"Title\": \"Where are you?\" } ]");

            web.Tap(".cf-code-capture__capture-button");
            var start = TakeStartedActivity();

            var scanner = new BarcodeScannerActivity { Intent = start.Intent };
            scanner.PerformCreate(null);
            scanner.PerformStart();
            scanner.PerformResume();
            Assert.True(WaitFor(() => scanner.IsFinishing));
            scanner.PerformPause();
            scanner.PerformStop();
            scanner.PerformDestroy();
            _surveyScreen.PerformActivityResult(start.RequestCode.Value, scanner.ResultCode, scanner.ResultData, start.FromFragment);
            Assert.Contains("__SetCapturedCode('q10', 'https://shop.test/?item=7&size=M')", web.ExecutedJavascript);

            // The location page asks for the location as it opens; both answers reach the engine.
            web.Tap("Next");
            Assert.True(WaitFor(() => web.ExecutedJavascript.Contains("__SetGeolocationQuestion('q11', '51.5', '-0.125')")));
            web.Tap("Next");
            Assert.True(WaitFor(() => new ResponseSetDataManager().GetResponseControlTable(ProjectId, _respondentId)["status"] as string == "complete"));
            var answers = new ResponseSetDataManager().GetResponseTable(ProjectId, _respondentId);
            Assert.Equal("https://shop.test/?item=7&size=M", answers["q10_0"]);
            Assert.Equal("51.5 -0.125", answers["q11_0"].ToString());
        }

        /// <summary>
        /// The audio and video questions open the app's recording screens, which record what the
        /// microphone or camera hands back and answer with the length; the survey screen files the
        /// take under its media id, records it for upload and hands it to the page.
        /// </summary>
        [Fact]
        public void RecordingScreens_HandBackTheirTake_WhichIsSavedAndQueuedAsAudioOrVideo()
        {
            AndroidHost.MicrophoneAudioFile = HostFile("sound.m4a", new byte[] { 1, 2, 3 });
            AndroidHost.CameraVideoFile = HostFile("clip.mp4", new byte[] { 4, 5, 6, 7 });
            var web = OpenSurveyScreen("[ { \"Id\": \"q8\", \"Type\": \"audio\", \"Title\": \"Record a short comment.\" }, { \"Id\": \"q9\", \"Type\": \"video\", \"Title\": \"Record a short video.\", \"MaxDurationInSeconds\": 20 } ]");
            var mediaUploads = new MediaUploadDataManager(_pathProvider);

            // The page's record button asks for the durations of the questionnaire (left out: the defaults).
            Assert.True(web.Tap(".cf-media-upload__upload-button"));
            Record(Resource.Id.audio_capture_btn_record, 30);
            var audio = mediaUploads.GetMediaUploads(ProjectId).Single();
            var audioPath = _pathProvider.GetAudioUploadPath(ProjectId, audio.MediaId);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(audioPath));
            Assert.Contains("__SetUploadedAudio('q8','" + audio.MediaId + "','" + audioPath + "','00:01')", web.ExecutedJavascript);

            web.Tap("Next");
            Assert.True(WaitFor(() => web.PageText.Contains("Record a short video.")));
            Assert.True(web.Tap(".cf-media-upload__upload-button"));
            Record(Resource.Id.video_recording_btn_record, 20);
            var video = mediaUploads.GetMediaUploads(ProjectId).Single(m => m.MediaId != audio.MediaId);
            var videoPath = _pathProvider.GetVideoUploadPath(ProjectId, video.MediaId);
            Assert.Equal(new byte[] { 4, 5, 6, 7 }, File.ReadAllBytes(videoPath));
            Assert.Contains("__SetUploadedVideo('q9','" + video.MediaId + "','" + videoPath + "','00:01')", web.ExecutedJavascript);

            // The recorded video on the page plays in the app's player.
            Assert.True(web.Tap(".cf-video-player"));
            var player = TakeStartedActivity();
            Assert.Equal((typeof(VideoViewActivity), videoPath), (player.Intent.Component.Type, player.Intent.GetStringExtra("path")));

            Assert.Equal(new[] { ("q8", MediaUploadType.Audio), ("q9", MediaUploadType.Video) }, new[] { audio, video }.Select(m => (m.QuestionId, m.MediaType)));
            Assert.All(new[] { audio, video }, m => Assert.False(m.IsUploaded));
        }

        /// <summary>
        /// The activity the survey screen started, as the host runs it: record is tapped, and tapped
        /// again a second later; its result goes back to the survey screen.
        /// </summary>
        private void Record(int recordButtonId, int maxDuration)
        {
            var start = TakeStartedActivity();
            Assert.Equal(maxDuration, start.Intent.GetIntExtra("MaxDuration", 0));

            var recorder = (Activity)Activator.CreateInstance(start.Intent.Component.Type);
            recorder.Intent = start.Intent;
            recorder.PerformCreate(null);
            recorder.PerformStart();
            recorder.PerformResume();
            var record = recorder.FindViewById<View>(recordButtonId);
            record.PerformClick();
            Thread.Sleep(1100);
            record.PerformClick();
            Assert.True(WaitFor(() => recorder.IsFinishing));
            recorder.PerformPause();
            recorder.PerformStop();
            recorder.PerformDestroy();
            Assert.Equal(Result.Ok, recorder.ResultCode);
            _surveyScreen.PerformActivityResult(start.RequestCode.Value, recorder.ResultCode, recorder.ResultData, start.FromFragment);
        }
    }
}
