/*
 * Exercises the survey engine's script objects, answer directories, code fragments, cache-variant
 * choice and binary serialization. Tests that need a live interview call ContextAfterFirstPage,
 * which opens a two-question survey through SurveyJobsTests, submits the first page and returns
 * the process-wide runtime context this leaves behind. Each such test passes its own project id.
 * The other tests build engine objects by hand with the small helpers here (Text, SingleQuestion,
 * Members, Sorted), then either query them or pass them through BinarySerializer and compare the
 * copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Framework.Collections;
using Tortebex.Lormenia;
using Tortebex.Lormenia.Authoring.SurveyScripting;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript;
using Xunit;

namespace Tests
{
    public class Part006Tests
    {
        /// <summary>
        /// This is the language id the questionnaire in ContextAfterFirstPage declares, and Text
        /// stores every label under it.
        /// </summary>
        private const int English = 9;

        /// <summary>
        /// The engine's own runtime context as it stands after the first page of an interview: q1
        /// and q2 ask Yes, No or Maybe, and the page answered q1 with the given answers; more items
        /// may follow q2 (scripts, whose code fragments are numbered from 1).
        /// </summary>
        internal static IRuntimeContext ContextAfterFirstPage(string projectId, string answers, string moreItems = "")
        {
            // The extra items text is placed straight after q2 inside the Questions array, so any
            // non-empty value must begin with a comma.
            var handler = SurveyJobsTests.OpenSurvey(projectId, @"{ ""SurveyInfo"": { ""LanguageId"": 9 }, ""Questions"": [
                { ""Id"": ""q1"", ""Type"": ""single"", ""Title"": ""q1"", ""Answers"": [ ""Yes"", ""No"", ""Maybe"" ] },
                { ""Id"": ""q2"", ""Type"": ""single"", ""Title"": ""q2"", ""Answers"": [ ""Yes"", ""No"", ""Maybe"" ] }" + moreItems + " ] }", out _);
            string page = null;
            // The handler raises this event when it renders a page, so the handler must be
            // attached before RenderFirstPage or page stays null and Submit has no form to fill.
            handler.SurveyPageReady += (html, navigation) => page = html;
            handler.RenderFirstPage(LormeniaConstants.SurveyPageRenderingMode.Desktop);
            // The page's own HTML and the given answers make up the submit URL, and "__fwd=1" asks
            // the engine to go forward.
            Assert.True(handler.ProcessUrl(SurveyJobsTests.Submit(projectId, page, answers + "&__fwd=1")));
            // The context is read from the provider after the submit, so it reflects q1's answer.
            return RuntimeContextProvider.CurrentContext;
        }

        private static LangObj Text(string text)
        {
            var langObj = new LangObj();
            langObj.set(English, text);
            return langObj;
        }

        /// <summary>
        /// Answer codes are 1-based strings, so labels Yes and No get codes "1" and "2". The
        /// question's identifier also serves as its text and label.
        /// </summary>
        private static NormalDeclarator SingleQuestion(string ident, params string[] labels)
        {
            var domain = new Domain(new Dir());
            for (int i = 0; i < labels.Length; i++)
            {
                domain.Add(new DomainMember((i + 1).ToString(), Text(labels[i])));
            }
            return new NormalDeclarator(ident, null, domain, Text(ident), 0, 0, 0, Text(ident), null);
        }

        private static JavascriptSet Members(params object[] members)
        {
            var set = new JavascriptSet();
            foreach (object member in members)
            {
                set.add(member);
            }
            return set;
        }

        /// <summary>
        /// Every member is cast to string, so this works only because the set keeps members as
        /// strings.
        /// </summary>
        private static string[] Sorted(object[] members)
        {
            return members.Cast<string>().OrderBy(m => m).ToArray();
        }

        [Fact]
        public void ScriptSet_DiffIsectUnion_LeaveOperands_AndIntAndStringAreOneMember()
        {
            // The mixed int and string members are stored as strings, which is why the results
            // below compare "1" and "3".
            var picked = Members(1, "2", 3);
            var other = Members("2", "4");

            // diff gives {1,3}, isect gives {2}, and union gives {1,2,3,4}, each as a new set.
            Assert.Equal(new[] { "1", "3" }, Sorted(picked.diff(other).members()));
            Assert.Equal(new[] { "2" }, Sorted(picked.isect(other).members()));
            Assert.Equal(new[] { "1", "2", "3", "4" }, Sorted(picked.union(other).members()));
            // After all three operations picked still has 3 members, so none of them changed it.
            Assert.Equal(3, picked.size());

            // Adding the string "3" leaves the size at 3 because it is the same member as the int
            // 3; add returns the set, so size can be chained.
            Assert.Equal(3, picked.add("3").size());
            Assert.True(picked.any("4", "3"));
            Assert.True(picked.none("4", "5"));
            Assert.False(picked.all("1", "4"));
        }

        [Fact]
        public void SingleQuestionExpression_ReadsTheGivenAnswer_ForIncLabelAndSetOperations()
        {
            // Answer code 2 for q1 is "No" in the Yes, No, Maybe list.
            var context = ContextAfterFirstPage("p6000001", "q1=2");

            var answered = new JavascriptExprObj(new ExprObjCoded(context.GetDecl("q1")));
            Assert.True(answered.inc("2"));
            Assert.False(answered.inc("1"));
            Assert.Equal("No", answered.valueLabel());
            // The answer {2} joined with {3} gives {2,3}.
            Assert.Equal(new[] { "2", "3" }, Sorted(answered.union(Members("3")).members()));
            Assert.Empty(answered.diff(Members("2")).members());

            // q2 is not on the submitted page, so its expression is an empty set: size 0, none
            // true, and an empty intersection.
            var unanswered = new JavascriptExprObj(new ExprObjCoded(context.GetDecl("q2")));
            Assert.Equal(0, unanswered.size());
            Assert.True(unanswered.none("1", "2", "3"));
            Assert.Empty(unanswered.isect(Members("2")).members());
        }

        [Fact]
        public void AlphabeticDir_WithAGroupHeader_GivesEachAnswerItsOwnLabel()
        {
            // A survey is opened first so a current runtime context exists while the Dir is built
            // and queried.
            ContextAfterFirstPage("p6000003", "q1=1");
            var dir = new Dir(TraverseOrderType.Alphabetic);
            // Code "10" is a group header, not an answer, so it adds no label of its own.
            dir.Add("10", false, Text("Fruit"), AnswerItemType.GroupHeader);
            dir.Add("1", false, Text("Pear"));
            dir.Add("2", false, Text("Apple"));

            var labels = new ArrayList();
            // The call fills labels through the ref argument, for mask id 0, in the alphabetic
            // traverse order.
            dir.GetStaticOrderWithOverriddenMaskId(0, dir.LangObjArrayList, ref labels, TraverseOrderType.Alphabetic, false, null);

            // The result has only the two answers, Pear then Apple, each with its own label.
            Assert.Equal(new[] { "Pear", "Apple" }, labels.Cast<LangObj>().Select(label => label.get(English)).ToArray());
        }

        [Fact]
        public void CodeFragment_PartialCodeForALineTwoPastTheCode_ShowsThatLineAlone()
        {
            var part = new CodePart("var a = 1;\nvar b = 2;", 5);
            // Line numbers 10 to 12 are set on the part, so the request for 13 below falls outside
            // them.
            part.SetLineNo(10, 12);
            var fragment = new CodeFragment("node1", null, ScriptTypes.SCRIPT_NODE, false);
            fragment.GlobalCode.Add(part);

            Assert.Equal("Line 8:", fragment.GetPartialCode(13));
        }

        [Fact]
        public void CapiSurveyRun_ReadsTheProductionPackageCache_AndAnUnknownModeIsRefused()
        {
            Assert.Equal(CacheVariant.Production, DatabaseProviderMode.Instance.GetCacheVariant(LormeniaConstants.SurveyExecutionMode.Capi));
            Assert.Equal(CacheVariant.Preview, DatabaseProviderMode.Instance.GetCacheVariant(LormeniaConstants.SurveyExecutionMode.Preview));
            // Cati maps to no cache variant and throws a SurveyEngineException rather than falling
            // back to a default.
            Assert.Throws<SurveyEngineException>(() => DatabaseProviderMode.Instance.GetCacheVariant(LormeniaConstants.SurveyExecutionMode.Cati));
        }

        [Fact]
        public void AQuestionOfAnOpenSurvey_WrittenAgain_KeepsItsVariablesAndAnswerOrder()
        {
            // The statement is taken from a live context, so it carries the engine's own layout,
            // variables and answer order.
            var statement = ContextAfterFirstPage("p6000002", "q1=2").GetQuestionStmt("q2");

            var copy = BinarySerializer.DeserialiazeWithUnpack<QuestionStmt>(BinarySerializer.SerialiazeAndPack(statement));

            Assert.Equal("single", copy.Question.InputLayout.questionType);
            Assert.Equal("q2", copy.VarCols[0].Decls[0].Ident);
            var answers = copy.Declarators["q2"].Domain;
            Assert.Equal(3, answers.Members.Count);
            // Both the domain's members and its directory's static order keep all three answers
            // after the copy.
            Assert.Equal(3, answers.Dir.StaticOrder.Count);
        }

        [Fact]
        public void SurveyPackage_RoundTripsThroughBinarySerializer_WithStatesQuestionsAndTriggers()
        {
            var q1 = SingleQuestion("q1", "Yes", "No");
            var question = new Question("q1") { number = "1.", Text = Text("Do you agree?") };
            question.Flag = Question.MetaVariableType.Hidden;
            // Positional arguments build a single-choice list over q1's answer directory, with
            // every option left off or empty.
            question.InputLayout = new ListLayout(q1.Domain.Dir, null, null, false, false, false, false, null, null, null, 0, 0,
                "single", false, null, false, null, null, false, null, null, null, null, false, false, false);
            var statement = new QuestionStmt("p1", false, "q1") { Question = question };
            // The question and its statement now point at each other, and the assertion on
            // copy.VisualStmt checks that this cycle comes back as the same instance.
            question.VisualStmt = statement;
            var fsm = new StateMachine();
            fsm.AddState(new FSM_State());
            // Version 7 is set, along with the state machine, the statement and declarator keyed
            // "q1" and "q1.decl", a trigger from q1 to q2, and q2 as the only dynamic question.
            var package = new SurveyPackage(
                7,
                null,
                fsm,
                new Hashtable { { "q1", statement }, { "q1.decl", q1 } },
                new SurveyLayout(),
                null,
                null,
                null,
                new Dictionary<string, Set<string>> { { "q1", new Set<string> { "q2" } } },
                new Set<string> { "q2" });

            var copy = BinarySerializer.DeserialiazeWithUnpack<SurveyPackage>(BinarySerializer.SerialiazeAndPack(package));

            Assert.Equal(7, copy.Version);
            // The one state added to the machine reads back from States[1] with Id 1.
            Assert.Equal(1, copy.FSM.States[1].Id);
            var copiedQuestion = ((QuestionStmt)copy.QuestionStmtMap["q1"]).Question;
            Assert.Equal("q1", copiedQuestion.Id);
            Assert.Same(copiedQuestion, ((QuestionStmt)copiedQuestion.VisualStmt).Question);
            Assert.Equal("1.", copiedQuestion.number);
            Assert.Equal(Question.MetaVariableType.Hidden, copiedQuestion.Flag);
            Assert.Equal("Do you agree?", copiedQuestion.Text.get(English));
            // The declarator's label was set to its identifier by SingleQuestion, so it reads
            // "q1".
            Assert.Equal("q1", ((Declarator)copy.QuestionStmtMap["q1.decl"]).Label.get(English));
            Assert.True(copy.DynamicQuestionTriggers["q1"].Contains("q2"));
            Assert.True(copy.DynamicQuestions.Contains("q2"));
        }
    }
}
