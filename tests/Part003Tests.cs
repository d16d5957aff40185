/*
 * Checks small framework and engine pieces on their own, each test building its input inline and
 * asserting on the result, with no app, server or database involved. The areas covered are the
 * parameter sets, deep copying of an object graph, execution-mode predicates, the table and column
 * catalogues, localized text through XML serialization, zip round trips, URN parsing and
 * geographic points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Framework;
using Tortebex.Framework.Collections;
using Tortebex.Framework.DataService.RDataAccess;
using Tortebex.Framework.Node;
using Tortebex.Lormenia;
using Tortebex.Lormenia.Core.Common;
using Xunit;
using SurveyExecutionMode = Tortebex.Lormenia.LormeniaConstants.SurveyExecutionMode;

namespace Tests
{
    public class Part003Tests
    {
        /// <summary>
        /// An object graph for the Copy test: Left and Right can point at one shared child, and the
        /// child can point back at the root to close a cycle.
        /// </summary>
        private class Node
        {
            public List<string> Items;
            public Node Left;
            public Node Right;
        }

        [Fact]
        public void SurveyParameterSets_IgnoreCase_AndEveryProtectedParameterPersists()
        {
            // Both sets are asked with the leading double underscore as the engine writes these
            // names.
            Assert.True(LormeniaConstants.SurveyStateBagParameterSet.Contains("__Goto"));
            Assert.True(LormeniaConstants.ProtectedSurveyParameterSet.Contains("__ReturnUrl"));
            // The lower-case "__goto" is not in the protected set, while the state bag set above
            // does hold "__Goto".
            Assert.False(LormeniaConstants.ProtectedSurveyParameterSet.Contains("__goto"));
            // The set-typed Contains overload asks whether the state bag holds every member of the
            // protected set.
            Assert.True(LormeniaConstants.SurveyStateBagParameterSet.Contains(LormeniaConstants.ProtectedSurveyParameterSet));
        }

        [Fact]
        public void Copy_ClonesNestedObjects_KeepsSharedReferencesAndCycles()
        {
            // The graph built here has root.Left and root.Right as the same child, and child.Left
            // as root, so it holds one shared reference and one cycle.
            var child = new Node { Items = new List<string> { "a" } };
            var root = new Node { Items = new List<string> { "x", "y" }, Left = child, Right = child };
            child.Left = root;

            var copy = root.Copy();
            // Clearing the copy's list must leave the root's list as it was, which shows the lists
            // were cloned.
            copy.Items.Clear();

            Assert.Equal(new[] { "x", "y" }, root.Items);
            Assert.NotSame(child, copy.Left);
            // Two references to one child in the source stay one object in the copy, not two
            // clones.
            Assert.Same(copy.Left, copy.Right);
            // The cycle closes on the copied root, not on the original root.
            Assert.Same(copy, copy.Left.Left);
            Assert.Equal(new[] { "a" }, copy.Left.Items);
        }

        [Fact]
        public void ExecutionModes_CapiRunsInMemoryWithFileBackup_AndOnlyTestModesAreTests()
        {
            // Capi runs in memory and keeps a file backup, while CapiTest does not use that
            // backup.
            Assert.True(SurveyExecutionMode.Capi.IsInMemoryMode());
            Assert.True(SurveyExecutionMode.Capi.UseFileBackupInMemoryMode());
            Assert.False(SurveyExecutionMode.CapiTest.UseFileBackupInMemoryMode());
            Assert.False(SurveyExecutionMode.Capi.IsTest());
            Assert.True(SurveyExecutionMode.CapiTest.IsTest());
            // Random data generation counts as a test mode, but the variant that leaves it out
            // returns false.
            Assert.True(SurveyExecutionMode.RandomDataGeneration.IsTest());
            Assert.False(SurveyExecutionMode.RandomDataGeneration.IsTestExcludingRdg());
            Assert.False(SurveyExecutionMode.Cawi.IsInMemoryMode());
        }

        [Fact]
        public void ResponseControlColumns_LoadWithTheWholeTableCatalogue()
        {
            // The engine reads these names while it runs; the first read builds every table's
            // column set, so one broken table would break them all.
            Assert.Equal("SurveyRouterTargetUrl", ColumnDefinitions.response_control.surveyRouterTargetUrl.Name);
            Assert.Equal("live_quota_state", ColumnDefinitions.response_control.live_quota_state.Name);
            // The column reaches its database through its table; for this table the database is
            // named "survey".
            Assert.Equal("survey", ColumnDefinitions.response_control.its.Table.Database.Name);
            // The catalogue hands out the same column instance through the static field and
            // through the table's column dictionary.
            Assert.Same(ColumnDefinitions.response_control.its, TableDefinitions.response_control.Columns.GetColumns()["its"]);
        }

        [Fact]
        public void PanelRuleColumns_IncludeTheBinaryProjectData()
        {
            var columns = TableDefinitions.PanelRule.Columns;
            Assert.Same(ColumnDefinitions.PanelRule.DataCentralBinary, columns.GetColumns()["DataCentralBinary"]);
            // The binary column also appears in the ordered column list, not only in the keyed
            // lookup.
            Assert.Contains(ColumnDefinitions.PanelRule.DataCentralBinary, columns.GetOrderedColumns().Cast<ColumnDefinition>());
        }

        [Fact]
        public void LocaleString_SwitchedLanguageId_StaysInTheXmlAndText()
        {
            var text = new LocaleStringSimple(9, "Hello");
            // This moves the text from language 9 to language 20, so afterwards nothing is stored
            // under 9.
            text.SwitchLanguageIds(9, 20);

            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LocaleStringSimple));
            var xml = new System.IO.StringWriter();
            serializer.Serialize(xml, text);
            // The XmlSerializer round trip shows the switched id is written into the XML and read
            // back.
            var read = (LocaleStringSimple)serializer.Deserialize(new System.IO.StringReader(xml.ToString()));

            Assert.Equal("Hello", read.GetLocaleStringValue(20));
            Assert.Null(read.GetLocaleStringValue(9));
            // ToString writes each entry as id, colon, then the quoted text.
            Assert.Equal("20:'Hello'", text.ToString());
        }

        [Fact]
        public void Zipper_OutputUnzipsToTheSameText()
        {
            // The non-ASCII letters check that packing and unpacking keep the text encoding
            // intact.
            var packed = new Zipper().String2ByteArray("Språk: æøå");
            Assert.Equal("Språk: æøå", new UnZipper().ByteArray2String(packed));
        }

        [Fact]
        public void LormeniaUrn_ParsesVersionAndEntity_AndRejectsOtherNamespaces()
        {
            // The "?v3" part carries the version number 3, and ":e2" follows it as an entity part.
            Assert.True(LormeniaUrn.TryParse("urn:lormenia:surveylayouts:l1?v3:e2", out var urn));
            Assert.Equal("l1", urn.ResourceIdentifier);
            Assert.Equal(3, urn.Version);
            // ToString gives back the URN without the version part but keeps ":e2".
            Assert.Equal("urn:lormenia:surveylayouts:l1:e2", urn.ToString());

            Assert.False(LormeniaUrn.TryParse("urn:other:surveylayouts:l1", out urn));
            // On a failed parse the out value is null.
            Assert.Null(urn);
            // A space in the resource identifier makes the parse fail.
            Assert.False(LormeniaUrn.TryParse("urn:lormenia:surveylayouts:l 1", out urn));
        }

        [Fact]
        public void GeoPoint_ParsesInvariantText_AndMeasuresNearnessInMetres()
        {
            // Input is latitude then longitude, separated by a space, in invariant-culture
            // decimals.
            var oslo = GeoPoint.ParseString("59.9139 10.7522");
            var north = new GeoPoint(59.9149, 10.7522);

            // The two points differ by 0.001 degrees of latitude, about 111 metres, so they are
            // near within 150 metres but not within 100.
            Assert.True(oslo.IsNearBy(north, 150));
            Assert.False(oslo.IsNearBy(north, 100));
            // A latitude of 91 is outside the range of -90 to 90 and is refused.
            Assert.Throws<ArgumentException>(() => GeoPoint.ParseString("91 10"));
            // Comma decimals are refused, so parsing does not follow the current culture.
            Assert.Throws<ArgumentException>(() => GeoPoint.ParseString("59,9 10,7"));
        }
    }
}
