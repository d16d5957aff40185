// Stand-in for the authoring compiler that makes survey packages on the real server: builds a
// SurveyPackage (part 006's classes) and its GeneratorCode.js from a questionnaire, for the files the
// app unzips into a project folder (SurveyPackage.bin, written with the surrogates 008 SurveyPackageDeserializer
// reads it with).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Tortebex.Framework.Collections;
using StopDataType = Tortebex.Lormenia.Authoring.Schema.StopDataType;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace SurveyServer
{
    public partial class SurveyServer
    {
        partial void BuildSurveyPackage(Questionnaire questionnaire, ref Dictionary<string, byte[]> files)
        {
            files = new SurveyPackageBuilder(questionnaire).Build();
        }
    }

    /// <summary>
    /// One page per question. The questions' entry states form one section: a page's return
    /// state stores the answers, checks a required answer (back to the page on error) and steps
    /// through the section, forward or back. A question with a condition is entered through a
    /// state that shows it when the condition holds and steps on otherwise. A script is a state
    /// that runs it and steps on; a loop is a state that runs its own section once per iteration.
    /// SYS_START enters the first question; leaving the section forward ends the interview as
    /// complete. A question's quotas are checked in its return state: a full one ends the interview
    /// as quota full. Each text holds its translations into the questionnaire's other languages.
    /// </summary>
    public class SurveyPackageBuilder
    {
        private readonly Questionnaire _questionnaire;
        private readonly int _languageId;
        private readonly StateMachine _fsm = new StateMachine();
        private readonly Hashtable _questionStmtMap = new Hashtable(StringComparer.OrdinalIgnoreCase);
        private readonly Hashtable _uniqueIdentStatementMap = new Hashtable(StringComparer.OrdinalIgnoreCase);
        private readonly Hashtable _statementStateMap = new Hashtable();
        private int _codeFragmentCount;
        private readonly StringBuilder _generatorCode = new StringBuilder();

        /// <summary>
        /// The idents of the loops the questions being added stand in; their answers are kept per
        /// iteration. Null outside a loop.
        /// </summary>
        private ArrayList _loopIdents;

        /// <summary>
        /// The pages of the survey in its order (a loop's pages counted once), and how many of them
        /// are added so far: the progress bar's steps.
        /// </summary>
        private int _pageCount;
        private int _pagesAdded;

        /// <summary>
        /// Per other language, the questionnaire's texts with their translations.
        /// </summary>
        private readonly Dictionary<int, Dictionary<string, string>> _translations = new Dictionary<int, Dictionary<string, string>>();

        /// <summary>
        /// SYS_EXIT, and the state that ends an interview as quota full (made with the first quota).
        /// </summary>
        private FSM_State _exit;
        private FSM_State _quotaFull;

        public SurveyPackageBuilder(Questionnaire questionnaire)
        {
            _questionnaire = questionnaire;
            _languageId = questionnaire.SurveyInfo.LanguageId != 0 ? questionnaire.SurveyInfo.LanguageId : 9;
            var questions = Flatten(questionnaire.Questions).ToList();
            foreach (var language in questionnaire.Languages)
            {
                var texts = _translations[language.Id] = new Dictionary<string, string>();
                foreach (var translated in language.Questions)
                {
                    var question = questions.First(q => q.Id.Equals(translated.Id, StringComparison.OrdinalIgnoreCase));
                    foreach (var text in new[] { Tuple.Create(question.Title, translated.Title) }
                        .Concat(question.Answers.Zip(translated.Answers, Tuple.Create)).Concat(question.Rows.Zip(translated.Rows, Tuple.Create))
                        .Where(t => t.Item1 != null && t.Item2 != null))
                    {
                        texts[text.Item1] = text.Item2;
                    }
                }
            }
        }

        private static IEnumerable<QuestionnaireQuestion> Flatten(IEnumerable<QuestionnaireQuestion> questions)
        {
            return questions.SelectMany(q => new[] { q }.Concat(Flatten(q.Questions)));
        }

        /// <summary>
        /// The quotas as the engine's quota provider reads them, one limit each, counting from zero.
        /// </summary>
        public List<Quota> CreateQuotas()
        {
            return _questionnaire.Quotas.Select((q, i) =>
            {
                var quota = new Quota(i + 1, q.Name, null, null);
                quota.AddQuotaFieldName(q.Question);
                var limit = new QuotaLimit(1, q.Limit, false);
                limit.AddQuotaField(new QuotaField(q.Question, q.Answer));
                quota.AddQuotaLimit(limit);
                return quota;
            }).ToList();
        }

        /// <summary>
        /// The files of the package's project folder, by name.
        /// </summary>
        public Dictionary<string, byte[]> Build()
        {
            // A completed interview ends in SYS_EXIT, the state the engine records the end time in
            // and the app takes as the interview's end.
            _exit = AddState(new FSM_State((int)StateMachine.StateId.SYS_EXIT), new FSM_Exit());
            var section = new FSM_Section(_fsm, TraverseOrderType.INORDER) { Name = "main" };
            _pageCount = Math.Max(1, PageCount(_questionnaire.Questions));
            foreach (var question in _questionnaire.Questions)
            {
                section.AddState(AddQuestion(question, section, section.States.Length));
            }

            var first = section.States.Length > 0 ? section.States[0] : section.FwdExitState;
            AddState(new FSM_State((int)StateMachine.StateId.SYS_START), new FSM_Start(), new FSM_Jmp(first));
            var complete = AddState(new FSM_State((int)StateMachine.StateId.SYS_EXIT_SURVEY_COMPLETE), new FSM_Status(StopDataType.Complete), new FSM_Stop(), new FSM_Jmp(_exit));
            section.FwdExitState.Actions.Add(new FSM_Jmp(complete));
            section.BckExitState.Actions.Add(new FSM_Jmp(first));
            foreach (var exitId in new[]
            {
                StateMachine.StateId.SYS_EXIT_SURVEY_CLOSED, StateMachine.StateId.SYS_EXIT_MISSING_ID,
                StateMachine.StateId.SYS_EXIT_MISSING_FIRST_REQUEST, StateMachine.StateId.SYS_EXIT_SURVEY_MODIFY_NOT_ALLOWED,
                StateMachine.StateId.SYS_EXIT_RESPONDENT_NOT_FOUND
            })
            {
                AddState(new FSM_State((int)exitId), new FSM_Exit());
            }

            var package = new SurveyPackage(_questionnaire.Version, CreateSurveyInfo(), _fsm, _questionStmtMap, CreateLayout(),
                _uniqueIdentStatementMap, _statementStateMap, null, new Dictionary<string, Set<string>>(), new Set<string>());

            using (var stream = new MemoryStream())
            {
                new BinaryFormatter { SurrogateSelector = new SurveyPackageSerializationSurrogate().GetSurrogateSelector() }.Serialize(stream, package);
                return new Dictionary<string, byte[]>
                {
                    { "SurveyPackage.bin", stream.ToArray() },
                    { "GeneratorCode.js", Encoding.UTF8.GetBytes(_generatorCode.ToString()) }
                };
            }
        }

        /// <summary>
        /// One page master, which places the page's questions, its navigation and the progress
        /// bar, and one question layout, which places the question's title, texts, errors and
        /// inputs, both the survey's defaults.
        /// </summary>
        internal static SurveyLayout CreateLayout()
        {
            var pageMaster = new PageMaster();
            pageMaster.PageMasterBody.AddPart(new SurveyLayoutPlaceholderInstance(pageMaster.PageArea));
            pageMaster.PageMasterBody.AddPart(new SurveyLayoutPlaceholderInstance(pageMaster.Navigation));
            pageMaster.PageMasterBody.AddPart(new SurveyLayoutPlaceholderInstance(pageMaster.Progressbar));
            var questionLayout = new ResponsiveQuestionLayout();
            foreach (var placeholder in new[] { questionLayout.Title, questionLayout.Text, questionLayout.Instruction, questionLayout.Error, questionLayout.Inputs })
            {
                questionLayout.Body.AddPart(new SurveyLayoutPlaceholderInstance(placeholder));
            }

            var layout = new SurveyLayout { Responsive = true, DefaultPageMasterName = "default", DefaultQuestionLayoutName = "default" };
            pageMaster.Name = layout.DefaultPageMasterName;
            layout.PageMasters.Add(layout.DefaultPageMasterName, pageMaster);
            layout.QuestionLayouts.Add(layout.DefaultQuestionLayoutName, questionLayout);
            return layout;
        }

        private SurveyInfo CreateSurveyInfo()
        {
            return new SurveyInfo
            {
                Name = _questionnaire.SurveyInfo.SurveyName,
                Description = _questionnaire.SurveyInfo.SurveyDescription,
                DefaultLang = _languageId,
                Languages = new ArrayList(new[] { _languageId }.Concat(_translations.Keys).ToList()),
                ScriptCodeType = SurveyScriptCodeType.JavaScript,
                ValidateRequired = true,
                GenerateBackButton = true,
                ProgressBar = true,
                UseNewRenderer = true,
                AllowModify = true,
                EndLink = new LangObj(),
                HelpLink = null,
                HelpText = null
            };
        }

        /// <summary>
        /// A state made without an id gets the next free one from the state machine.
        /// </summary>
        private FSM_State AddState(FSM_State state, params FSM_Action[] actions)
        {
            foreach (var action in actions)
            {
                state.Actions.Add(action);
            }

            _fsm.AddState(state);
            return state;
        }

        private FSM_State NewState(params FSM_Action[] actions)
        {
            return AddState(new FSM_State(), actions);
        }

        /// <summary>
        /// Returns the question's entry state.
        /// </summary>
        private FSM_State AddQuestion(QuestionnaireQuestion question, FSM_Section section, int index)
        {
            if (question.Type == "script")
            {
                var script = new ScriptStmt { Id = question.Id, ScriptFragmentId = AddCodeFragment(question.Script) };
                return NewState(new FSM_Script(script), new FSM_SJmp(section, index));
            }

            if (question.Type == "loop")
            {
                return AddLoop(question, section, index);
            }

            // The share of the survey done once this page is answered, which the progress bar shows,
            // and the page's own share (which going back takes off); inside a loop the page is one
            // step of the loop's share, taken once per iteration. Navigation type 4 gives the page
            // a next and a back button (the engine leaves the first page only the next one).
            var page = new FSM_Page { NavType = 4 };
            if (_loopIdents == null)
            {
                page.ProgressFraction = ++_pagesAdded / (double)_pageCount;
                page.RelativeProgressFraction = 1.0 / _pageCount;
            }
            else
            {
                page.RelativeProgressFraction = 1;
            }

            FSM_State display;
            IVisualStmt statement;
            if (question.Type == "info")
            {
                var info = new Info(question.Id) { Text = Text(question.Title), Comment = Text(string.Empty) };
                info.Model = new InfoQuestionModel(info, QuestionnaireNodeType.Info, null);
                var infoStmt = new InfoStmt(_questionnaire.ProjectId, false, question.Id) { Info = info };
                statement = infoStmt;
                page.Add(info);
                display = NewState(new FSM_Display(page));
                page.RetState = NewState(new FSM_SJmp(section, index));
            }
            else
            {
                var stmt = CreateQuestionStmt(question);
                page.Add(stmt.Question);
                display = NewState(new FSM_Display(page));
                var ret = NewState(new FSM_PreProc(stmt));
                if (question.Type == "numeric")
                {
                    // Checked before the store, which keeps no answer that fails the check.
                    var numeric = new NumConstraint(stmt.Question, question.Id);
                    numeric.Facts[question.Id] = new NumFact(10, 0);
                    stmt.NumConstraints.Add(numeric);
                    ret.Actions.Add(new FSM_CNum(stmt));
                }

                ret.Actions.Add(new FSM_Store(stmt));
                if (question.Required)
                {
                    var required = new LogicalConstraint(stmt.Question, question.Id, LogicalConstraint.ConstraintRules.REQUIRED);
                    foreach (VarCol varCol in stmt.VarCols)
                    {
                        foreach (Declarator declarator in varCol.Decls)
                        {
                            required.Facts[declarator.Ident] = new BoolFact(true);
                        }
                    }

                    stmt.LogicalConstraints.Add(required);
                    ret.Actions.Add(new FSM_CReq(stmt, stmt.LogicalConstraints.Count - 1));
                }

                if (question.Required || question.Type == "numeric")
                {
                    ret.Actions.Add(new FSM_ErrJmp(display));
                }

                // A quota on the question is checked once it is answered.
                var quotas = _questionnaire.Quotas.Where(q => q.Question.Equals(question.Id, StringComparison.OrdinalIgnoreCase)).ToList();
                if (quotas.Count == 0)
                {
                    ret.Actions.Add(new FSM_SJmp(section, index));
                }
                else
                {
                    _quotaFull = _quotaFull ?? NewState(new FSM_Status(StopDataType.QuotaFull), new FSM_Stop(), new FSM_Jmp(_exit));
                    var full = AddCodeFragment("return " + string.Join(" || ", quotas.Select(q => $"StandardCode.qf(\"{q.Name}\")")) + ";");
                    ret.Actions.Add(new FSM_Cnd(full, new FSM_Jmp(_quotaFull), new FSM_SJmp(section, index)));
                }

                page.RetState = ret;
                _questionStmtMap[question.Id] = stmt;
                statement = stmt;
            }

            _uniqueIdentStatementMap[question.Id] = statement;
            _statementStateMap[statement] = display.Id;
            if (string.IsNullOrEmpty(question.Condition))
            {
                return display;
            }

            return NewState(new FSM_Cnd(AddCondition(question), new FSM_Jmp(display), new FSM_SJmp(section, index)));
        }

        /// <summary>
        /// The loop's questions form a section of their own, run once per iteration (an answer of
        /// the loop) and left for the outer section after the last one, forward or back.
        /// </summary>
        private FSM_State AddLoop(QuestionnaireQuestion question, FSM_Section section, int index)
        {
            var loop = new LoopStmt(_questionnaire.ProjectId, false, question.Id, 0)
            {
                LoopId = question.Id,
                Dir = AnswerDir(question.Answers.Count),
                Decl = new NormalDeclarator(question.Id, _loopIdents, AnswerDomain(question.Answers), Text(question.Title), DeclSpecifiers.CODED, 0, 0, Text(question.Title), null)
            };
            if (_loopIdents == null)
            {
                // The loop's pages are its share of the survey, spread over its iterations.
                loop.NumberOfQuestionsInLoop = PageCount(question.Questions);
                loop.RelativeProgressFraction = loop.NumberOfQuestionsInLoop / (double)_pageCount;
                _pagesAdded += loop.NumberOfQuestionsInLoop;
            }

            var body = new FSM_Section(_fsm, TraverseOrderType.INORDER) { Name = question.Id };
            var outerLoopIdents = _loopIdents;
            _loopIdents = new ArrayList(outerLoopIdents ?? new ArrayList()) { question.Id };
            foreach (var inner in question.Questions)
            {
                body.AddState(AddQuestion(inner, body, body.States.Length));
            }

            _loopIdents = outerLoopIdents;
            var loopState = NewState(new FSM_Loop(loop, new FSM_SJmp(body, -1), new FSM_SJmp(body, body.States.Length), new FSM_SJmp(section, index), new FSM_SJmp(section, index)));
            body.FwdExitState.Actions.Add(new FSM_Jmp(loopState));
            body.BckExitState.Actions.Add(new FSM_Jmp(loopState));
            _questionStmtMap[question.Id] = loop;
            return loopState;
        }

        private static int PageCount(IEnumerable<QuestionnaireQuestion> questions)
        {
            return questions.Sum(q => q.Type == "script" ? 0 : q.Type == "loop" ? PageCount(q.Questions) : 1);
        }

        /// <summary>
        /// "q1 = 2": answer 2 of q1 is chosen (for a multi question, ticked).
        /// </summary>
        private int AddCondition(QuestionnaireQuestion question)
        {
            var parts = question.Condition.Split('=');
            var targetId = parts[0].Trim();
            var code = parts[1].Trim();
            var target = _questionnaire.Questions.First(q => q.Id.Equals(targetId, StringComparison.OrdinalIgnoreCase));
            var expression = target.Type == "multi"
                ? $"StandardCode.f(\"{target.Id}_{code}\").get() == \"1\""
                : $"StandardCode.f(\"{target.Id}\").get() == \"{code}\"";

            return AddCodeFragment($"return {expression};");
        }

        /// <summary>
        /// The engine runs code fragment n (a condition or a script) as the function runcode_n__ of
        /// the package's GeneratorCode.js.
        /// </summary>
        private int AddCodeFragment(string code)
        {
            var fragmentId = ++_codeFragmentCount;
            _generatorCode.AppendLine($"function {CodeFragment.GetFragmentName(fragmentId)}() {{ {code} }}");
            return fragmentId;
        }

        private QuestionStmt CreateQuestionStmt(QuestionnaireQuestion question)
        {
            // Question.VisualStmt stays unset: a Question pointing back at its QuestionStmt does not
            // read back through the package's surrogates.
            var visual = new Question(question.Id) { Title = Text(question.Title), Comment = Text(string.Empty) };
            var stmt = new QuestionStmt(_questionnaire.ProjectId, false, question.Id) { Question = visual };
            var varCol = new VarCol(question.Id) { Dir = new Dir(TraverseOrderType.INORDER) };
            stmt.VarCols.Add(varCol);
            var answers = question.Answers.Select((text, i) => new AnswerModel { Code = (i + 1).ToString(), Text = Text(text) }).ToList();

            QuestionModel model;
            switch (question.Type)
            {
                case "single":
                    stmt.QuestionType = QuestionType.Single;
                    AddDeclarator(stmt, varCol, question.Id, question.Title, DeclSpecifiers.CODED, AnswerDomain(question.Answers));
                    model = new SingleQuestionModel(visual, QuestionnaireNodeType.Single, null) { FieldName = question.Id, Answers = answers, AnswersDir = AnswerDir(answers.Count) };
                    break;
                case "multi":
                    stmt.QuestionType = QuestionType.Multi;
                    foreach (var answer in answers)
                    {
                        answer.FieldName = question.Id + "_" + answer.Code;
                        AddDeclarator(stmt, varCol, answer.FieldName, answer.Text.get(_languageId), DeclSpecifiers.DICHOTOMY, null);
                    }

                    AddCompoundDeclarator(stmt, varCol, question, false);
                    model = new MultiQuestionModel(visual, QuestionnaireNodeType.Multi, null) { Answers = answers, AnswersDir = AnswerDir(answers.Count), MultiCount = new MultiCountModel() };
                    break;
                case "grid":
                    stmt.QuestionType = QuestionType.Grid;
                    var rows = question.Rows.Select((text, i) => new AnswerModel { Code = (i + 1).ToString(), Text = Text(text), FieldName = question.Id + "_" + (i + 1) }).ToList();
                    foreach (var row in rows)
                    {
                        AddDeclarator(stmt, varCol, row.FieldName, row.Text.get(_languageId), DeclSpecifiers.CODED, AnswerDomain(question.Answers));
                    }

                    AddCompoundDeclarator(stmt, varCol, question, true);
                    model = new GridQuestionModel(visual, QuestionnaireNodeType.Grid, null)
                    {
                        Answers = rows,
                        AnswersDir = AnswerDir(rows.Count),
                        Scales = answers.Select(a => new ScaleModel { Code = a.Code, Text = a.Text }).ToList(),
                        ScalesDir = AnswerDir(answers.Count)
                    };
                    break;
                default:
                    stmt.QuestionType = question.Type == "audio" ? QuestionType.AudioCapture : question.Type == "video" ? QuestionType.VideoCapture : QuestionType.OpenText;
                    var oneValue = OneValueQuestions[question.Type];
                    AddDeclarator(stmt, varCol, question.Id, question.Title, oneValue.Item1, null);
                    model = oneValue.Item2(visual);
                    break;
            }

            model.Required = question.Required;
            if (model is AudioUploadQuestionModel audio)
            {
                audio.MinDurationInSeconds = question.MinDurationInSeconds;
                audio.MaxDurationInSeconds = question.MaxDurationInSeconds;
            }
            else if (model is VideoUploadQuestionModel video)
            {
                video.MinDurationInSeconds = question.MinDurationInSeconds;
                video.MaxDurationInSeconds = question.MaxDurationInSeconds;
            }

            visual.Model = model;
            visual.InputLayout = question.Type == "grid"
                ? (InputLayout)new GridLayout(varCol.Dir, AnswerDir(question.Answers.Count), 0, 0, false, null, null, null, true, false, "grid", null, null, null, 0, false, null, null, 0, 0, false)
                : new ListLayout(varCol.Dir, null, null, false, false, true, false, null, null, null, 0, 0, question.Type == "single" || question.Type == "multi" ? question.Type : "open",
                    false, null, false, null, null, false, null, null, null, null, false);
            return stmt;
        }

        /// <summary>
        /// The declarator kind and the rendering model of each question type with one open value.
        /// </summary>
        private static readonly Dictionary<string, Tuple<int, Func<Question, QuestionModel>>> OneValueQuestions = new Dictionary<string, Tuple<int, Func<Question, QuestionModel>>>
        {
            { "open", Tuple.Create<int, Func<Question, QuestionModel>>(DeclSpecifiers.OPEN, q => new OpenQuestionModel(q, QuestionnaireNodeType.Open, null) { Rows = 3, Columns = 40 }) },
            { "numeric", Tuple.Create<int, Func<Question, QuestionModel>>(DeclSpecifiers.NUMERIC, q => new NumericQuestionModel(q, QuestionnaireNodeType.Numeric, null) { Numeric = new NumericModel { Precision = 10 } }) },
            { "image", Tuple.Create<int, Func<Question, QuestionModel>>(DeclSpecifiers.OPEN_PHOTO, q => new ImageUploadQuestionModel(q, QuestionnaireNodeType.ImageUpload, null)) },
            { "audio", Tuple.Create<int, Func<Question, QuestionModel>>(DeclSpecifiers.AUDIO_CAPTURE, q => new AudioUploadQuestionModel(q, QuestionnaireNodeType.AudioUpload, null)) },
            { "video", Tuple.Create<int, Func<Question, QuestionModel>>(DeclSpecifiers.VIDEO_CAPTURE, q => new VideoUploadQuestionModel(q, QuestionnaireNodeType.VideoUpload, null)) },
            { "barcode", Tuple.Create<int, Func<Question, QuestionModel>>(DeclSpecifiers.OPEN, q => new CodeCaptureQuestionModel(q, QuestionnaireNodeType.CodeCapture, null)) },
            { "geolocation", Tuple.Create<int, Func<Question, QuestionModel>>(DeclSpecifiers.OPEN_GEO, q => new GeolocationQuestionModel(q, QuestionnaireNodeType.Geolocation, null)) }
        };

        private void AddDeclarator(QuestionStmt stmt, VarCol varCol, string ident, string label, int specifiers, Domain domain)
        {
            var declarator = new NormalDeclarator(ident, _loopIdents, domain, Text(label), specifiers, 0, specifiers == DeclSpecifiers.OPEN ? 4000 : 0, Text(label), null);
            stmt.Declarators.Add(ident, declarator);
            varCol.Add(declarator);
            varCol.Dir.Add();
        }

        /// <summary>
        /// A question with one variable per answer (multi) or row (grid) also declares its own id,
        /// over those variables, so that the id finds the question.
        /// </summary>
        private void AddCompoundDeclarator(QuestionStmt stmt, VarCol varCol, QuestionnaireQuestion question, bool isGrid)
        {
            var members = new Domain(AnswerDir(varCol.Decls.Count)) { Type = DomainType.VarDomain };
            foreach (Declarator declarator in varCol.Decls)
            {
                members.Add(new DomainMember(declarator.Ident, declarator));
            }

            stmt.Declarators.Add(question.Id, new CompoundDeclarator(question.Id, _loopIdents, members, Text(question.Title), Text(question.Title), null) { IsGrid = isGrid });
        }

        private Domain AnswerDomain(IList<string> answers)
        {
            var domain = new Domain(AnswerDir(answers.Count)) { Type = DomainType.ValueDomain };
            for (var i = 0; i < answers.Count; i++)
            {
                domain.Add(new DomainMember((i + 1).ToString(), Text(answers[i])));
            }

            return domain;
        }

        private static Dir AnswerDir(int count)
        {
            var dir = new Dir(TraverseOrderType.INORDER);
            for (var i = 0; i < count; i++)
            {
                // The mask id is the answer's code, which the page's answer order is matched by.
                dir.Add((i + 1).ToString());
            }

            return dir;
        }

        private LangObj Text(string text)
        {
            var langObj = new LangObj();
            langObj.set(_languageId, text ?? string.Empty);
            foreach (var translation in _translations.Where(t => text != null && t.Value.ContainsKey(text)))
            {
                langObj.set(translation.Key, translation.Value[text]);
            }

            return langObj;
        }
    }
}
