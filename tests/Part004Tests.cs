/*
 * Exercises the mobile engine against one temporary root folder and one project database, both
 * made once by the static PathProvider initializer. The URL tests hook lambdas on a
 * SurveyPageHandler's events to capture their arguments, feed URLs to ProcessUrl, and check both
 * its return value and what each event received. The store tests write through
 * ResponseSetDataManager, ResponseSetInSqlite and RespondentDataManager, then read back through a
 * separate manager, so only what reached SQLite is checked. All store tests share the project
 * database, so each uses its own respondent ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Lormenia.SurveyEngine.Mobile.Handlers;
using Newtonsoft.Json;
using Tortebex.Lormenia.Core.Common;
using Xunit;
using SurveyExecutionMode = Tortebex.Lormenia.LormeniaConstants.SurveyExecutionMode;

namespace Tests
{
    /// <summary>
    /// The mobile engine's own layer: the page's GET form read back from its URL, and the SQLite
    /// store of respondents and answers. The path provider is process-wide, so these tests share
    /// one collection and one root folder.
    /// </summary>
    [Collection("Part004")]
    public class Part004Tests
    {
        private const string ProjectId = "p004";

        /// <summary>
        /// Static readonly, so the folder and database are made only once, before PathProvider is
        /// first read.
        /// </summary>
        private static readonly SurveyEnginePathProvider PathProvider = CreatePathProvider();

        private static SurveyEnginePathProvider CreatePathProvider()
        {
            // A new GUID in the folder name gives each test run an empty root and an empty
            // database.
            var provider = new SurveyEnginePathProvider(Path.Combine(Path.GetTempPath(), "part004_" + Guid.NewGuid().ToString("N")), "assets");
            // Made current as well as passed in, since ResponseSetInSqlite takes no provider and
            // the handler is given none.
            SurveyEnginePathProvider.SetCurrentPathProvider(provider);
            new DatabaseManager(provider).CreateProjectDatabase(ProjectId);
            return provider;
        }

        private static SurveyPageHandler CreatePageHandler()
        {
            // The current provider is process-wide and may have been replaced since the static
            // initializer ran, so it is set again before each handler is built.
            SurveyEnginePathProvider.SetCurrentPathProvider(PathProvider);
            var parameters = new SurveyEngineWebViewParameters(ProjectId, -1, -1, SurveyExecutionMode.Capi, 1, null, RespondentStatus.NotStarted);
            return new SurveyPageHandler(parameters, null);
        }

        [Fact]
        public void ProcessUrl_DecodesThePageRequest_AndRaisesTheMatchingEvent()
        {
            var handler = CreatePageHandler();
            string geolocationQuestion = null;
            ImageUploadEventArgs imageUpload = null;
            VideoUploadEventArgs videoUpload = null;
            string mail = null;
            Tuple<string, bool> video = null;
            handler.Geolocation += qid => geolocationQuestion = qid;
            handler.ImageUpload += e => imageUpload = e;
            handler.VideoUpload += e => videoUpload = e;
            handler.MailTo += url => mail = url;
            handler.PlayVideo += (url, externalApp) => video = Tuple.Create(url, externalApp);

            // Percent escapes are decoded in names and values.
            Assert.True(handler.ProcessUrl("mobile://geo?qid=q%5F1"));
            Assert.Equal("q_1", geolocationQuestion);

            // The page writes its links HTML-encoded, so "&amp;" separates fields too.
            Assert.True(handler.ProcessUrl("mobile://upload?qid=img1&amp;type=image&amp;cameraOnly=true"));
            // Split on '&amp;', the query gives qid=img1, type=image and cameraOnly=true, so
            // ImageUpload fires rather than VideoUpload.
            Assert.Equal("img1", imageUpload.QuestionId);
            Assert.True(imageUpload.CameraOnly);

            // Plain '&' separators also work; type=video selects VideoUpload, and the duration
            // fields arrive as integers.
            Assert.True(handler.ProcessUrl("mobile://upload?qid=v1&type=video&minDurationInSeconds=5&maxDurationInSeconds=30"));
            Assert.Equal(5, videoUpload.MinDurationInSeconds);
            Assert.Equal(30, videoUpload.MaxDurationInSeconds);

            // A file library link becomes a lower-case file URL inside the library folder.
            Assert.True(handler.ProcessUrl("mobile://play?video=%2Fisa%2FCompany%2FClip.MP4&externalApp=false"));
            // Traced: %2Fisa%2FCompany%2FClip.MP4 decodes to /isa/Company/Clip.MP4; the expected
            // URL drops the leading /isa, lower-cases the rest to /company/clip.mp4 and appends it
            // to the library folder's file URI.
            Assert.Equal(new Uri(PathProvider.FileLibrary).AbsoluteUri + "/company/clip.mp4", video.Item1);
            Assert.False(video.Item2);

            // Mail links are reported but left to the host.
            Assert.False(handler.ProcessUrl("mailto:someone@example.com?subject=Hi"));
            // ProcessUrl returns false for the mailto link, yet MailTo still receives the whole
            // URL with its query unchanged.
            Assert.Equal("mailto:someone@example.com?subject=Hi", mail);
        }

        [Fact]
        public void ProcessUrl_LeavesAFormWithoutRespondentOrStateToTheHost()
        {
            var handler = CreatePageHandler();
            var pageReady = false;
            handler.SurveyPageReady += (html, navigation) => pageReady = true;

            // Answers alone, without "r" and "s" or "__sid__", are no survey page request.
            Assert.False(handler.ProcessUrl("file:///wix/p004.aspx?q1=2&q2=3&r=5"));
            Assert.False(handler.ProcessUrl("file:///wix/p004.aspx"));
            Assert.False(pageReady);
        }

        [Fact]
        public void ResponseStore_WritesAnswersPerRespondent_AndReadsThemBackTyped()
        {
            var store = new ResponseSetDataManager(PathProvider);
            var point = new GeoPoint(59.91, 10.75);
            // Hashtable values keep their types, and respondent 102's row must not leak into 101's
            // table.
            store.InsertResponse(ProjectId, 11, 101, new Hashtable { { "q1", "2" }, { "geo", point } });
            store.InsertResponse(ProjectId, 12, 102, new Hashtable { { "q1", "4" } });
            store.InsertResponseControl(ProjectId, 11, 101, new Hashtable { { "state", 7 }, { "interview_start", new DateTime(2026, 1, 2, 3, 4, 5) } });

            var answers = store.GetResponseTable(ProjectId, 101);
            Assert.Equal(2, answers.Count);
            Assert.Equal("2", answers["q1"]);
            Assert.Equal(point, answers["geo"]);
            Assert.Equal("4", store.GetResponseTable(ProjectId, 102)["q1"]);

            var control = store.GetResponseControlTable(ProjectId, 101);
            // Assert.Equal compares boxed values, so this passes only if state comes back as an
            // int and the start time as a DateTime.
            Assert.Equal(7, control["state"]);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), control["interview_start"]);
            Assert.Equal(11, store.GetResponseId(ProjectId, 101));
            // Respondent 102 got answers but no control row, and without one no response id is
            // found, giving -1.
            Assert.Equal(-1, store.GetResponseId(ProjectId, 102));

            // Reading back leaves nothing marked as changed.
            Assert.Empty(answers.ChangedList);
        }

        [Fact]
        public void ResponseStore_ReadsAnUnsetTimestampBackAsNull()
        {
            var store = new ResponseSetDataManager(PathProvider);
            store.InsertResponseControl(ProjectId, 13, 103, new Hashtable { { "state", 1 }, { "interview_end", null } });

            // The typed control table gives null for the unset timestamp, while the raw key/value
            // list from GetResponseControl gives an empty string for the same key.
            Assert.Null(store.GetResponseControlTable(ProjectId, 103)["interview_end"]);
            Assert.Equal("", Assert.Single(store.GetResponseControl(ProjectId, 103), c => c.Key == "interview_end").Value);
        }

        [Fact]
        public void ResponseSetInSqlite_Close_WritesOnlyTheChangedAnswers_AndKeepsTheOthers()
        {
            var store = new ResponseSetDataManager(PathProvider);
            store.InsertResponse(ProjectId, 21, 201, new Hashtable { { "q1", "1" }, { "q2", "1" } });
            store.InsertResponseControl(ProjectId, 21, 201, new Hashtable { { "state", 3 } });
            // The shared response cache is cleared before loading and again at the end, so this
            // set neither starts from nor leaves a cached copy.
            ResponseCacheService.Instance.Clear();
            SurveyEnginePathProvider.SetCurrentPathProvider(PathProvider);

            var responseSet = new ResponseSetInSqlite(ProjectId, 201);
            Assert.Equal(21, responseSet.ResponseId);
            Assert.Equal("1", responseSet.ResponseValues["q2"]);
            responseSet.ResponseValues["q2"] = "5";
            responseSet.ResponseValues["q3"] = "6";
            responseSet.SetControlValue("state", 4);
            // Close is what writes back; the checks below read through the separate store object,
            // so they see only what reached SQLite.
            responseSet.Close(true);

            var answers = store.GetResponseTable(ProjectId, 201);
            Assert.Equal("1", answers["q1"]);
            Assert.Equal("5", answers["q2"]);
            Assert.Equal("6", answers["q3"]);
            Assert.Equal(3, answers.Count);
            Assert.Equal(4, store.GetResponseControlTable(ProjectId, 201)["state"]);
            ResponseCacheService.Instance.Clear();
        }

        [Fact]
        public void RespondentStore_UpdateRecordsStatusInItsColumn_AndKeepsFixedFieldsOnNull()
        {
            var respondents = new RespondentDataManager(PathProvider);
            var prefs = new SurveyPrefDataManager(PathProvider);
            // The stored respondent column list starts with email only.
            prefs.SetPref(ProjectId, new SurveyPref { Key = "surveyprefkeys_respondentcolumns", Value = JsonConvert.SerializeObject(new List<string> { "email" }) });
            var respondent = respondents.InsertRespondent(ProjectId, Respondent.Create(Guid.NewGuid().ToString(), 1, "sid-1", MobileConstants.CapiRespondentSource.Console));

            respondents.UpdateRespondent(ProjectId, respondent.RespondentId, new Hashtable { { "status", "Incomplete" }, { "email", "a@b.c" } });
            // The second update changes the status again and passes a null sid, which must leave
            // sid-1 in place.
            respondents.UpdateRespondent(ProjectId, respondent.RespondentId, new Hashtable { { "status", "Complete" }, { "sid", null } });

            var stored = respondents.GetRespondent(ProjectId, respondent.RespondentId);
            Assert.Equal("sid-1", stored.Sid);
            // Read back after the updates, the list must now name status; otherwise IndexOf gives
            // -1 and the lookup fails.
            var columns = JsonConvert.DeserializeObject<List<string>>(prefs.GetPref(ProjectId, "surveyprefkeys_respondentcolumns").Value);
            var values = JsonConvert.DeserializeObject<List<string>>(stored.ColumnValues);
            Assert.Equal("Complete", values[columns.IndexOf("status")]);
            Assert.Equal("a@b.c", values[columns.IndexOf("email")]);
        }
    }
}
