/*
 * Selects question ids from a table that maps ids to parsed statements, keeping only question
 * statements and narrowing them by loop scope, question type names and variable data types. The
 * ids come back ordered by their position in the questionnaire tree. Matching on type names goes
 * to an injected ISpecifiersAndQuestionTypesMatcher; SpecifiersAndQuestionTypesMatcher is one that
 * reads the bit flags on a statement's declarators. Another Filter overload lists the column
 * question ids of a 3D grid, and QuestionsFilterCreator turns parallel key and value arrays into a
 * QuestionsFilter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.Authoring.Schema;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using static Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Util
{
    public class QuestionFilterer
    {
        private readonly ISpecifiersAndQuestionTypesMatcher _specifiersAndQuestionTypesMatcher; 

        public QuestionFilterer(ISpecifiersAndQuestionTypesMatcher specifiersAndQuestionTypesMatcher)
        {
            _specifiersAndQuestionTypesMatcher = specifiersAndQuestionTypesMatcher;
        }

        /// <summary>
        /// Translates the two flags into variable data type names and applies no question type
        /// filter. Categorical and OpenNumeric count as interactive; Date, Text, Misc and Geo count
        /// as non-interactive. With both flags false the list is empty, so the call returns null.
        /// </summary>
        public string[] Filter(Hashtable allQuestionStmts, bool includeInteractiveQuestions,
                               bool includeNonInteractiveQuestions, string loopId)
        {
            List<string> questionVariableTypes = new List<string>();
            if (includeInteractiveQuestions)
            {
                questionVariableTypes.AddRange(new List<string>
                                                   {
                                                       VariableDataType.Categorical.ToString(),
                                                       VariableDataType.OpenNumeric.ToString()
                                                   });
            }
            if (includeNonInteractiveQuestions)
            {
                questionVariableTypes.AddRange(new List<string>
                                                   {
                                                       VariableDataType.Date.ToString(),
                                                       VariableDataType.Text.ToString(),
                                                       VariableDataType.Misc.ToString(),
                                                       VariableDataType.Geo.ToString()
                                                   });
            }
            return Filter(allQuestionStmts, null, questionVariableTypes.ToArray(), loopId);
        }

        /// <summary>
        /// A null criteria array means no filtering on that criterion, while a non-null empty
        /// array, like a null table, makes the result null. Steps run in a fixed order: drop
        /// non-questions and grid members, pick the loop scope, then narrow by question type and by
        /// variable type, each step working on the previous step's list.
        /// </summary>
        public string[] Filter(Hashtable allQuestionStmts, string[] questionTypes, string[] questionVariableTypes,
                               string loopId)
        {
            if (allQuestionStmts == null || IsEmptyArray(questionTypes) || IsEmptyArray(questionVariableTypes))
            {
                return null;
            }
            List<DictionaryEntry> filteredOutNonQuestionStmtsAndQuestionsInside3DGrid = FilterOutNonQuestionStmtsAndQuestionsInside3DGrid(allQuestionStmts);
            // With a loopId, only questions whose innermost loop qualifier equals it are kept;
            // without one, only questions outside every loop are kept, so the two scopes never
            // mix.
            List<DictionaryEntry> filteredList = !string.IsNullOrEmpty(loopId)
                                                     ? GetQuestionsInsideLoop(filteredOutNonQuestionStmtsAndQuestionsInside3DGrid, loopId)
                                                     : FilterOutQuestionsInsideLoops(
                                                         filteredOutNonQuestionStmtsAndQuestionsInside3DGrid);
            if (QuestionTypeFilterApplied(questionTypes))
            {
                filteredList = Filter(filteredList, questionTypes, IsQuestionTypeMatch);
            }
            if (QuestionVariableTypeFilterApplied(questionVariableTypes))
            {
                filteredList = Filter(filteredList, questionVariableTypes, IsVariableTypeMatch);
            }
            // Each id is paired with its QuestionnaireTreePosition for sorting, so the result
            // follows questionnaire order rather than the table's hash order.
            return ((IEnumerable<QuestionIdWithIndex>) filteredList.Select(
                                                           x =>
                                                           new QuestionIdWithIndex
                                                               {
                                                                   QId = x.Key.ToString(),
                                                                   Index = ((QuestionStmt) x.Value).QuestionnaireTreePosition
                                                               })
                                                       .ToList()
                                                       .OrderBy(x => x.Index)).Select(x => x.QId).ToArray();
        }

        private static bool IsEmptyArray(string[] questionTypes)
        {
            // Null counts as not empty here, so a null criteria array passes through to the checks
            // below, which then skip that filter.
            return questionTypes != null && questionTypes.Length == 0;
        }

        private static bool QuestionVariableTypeFilterApplied(string[] questionVariableTypes)
        {
            return questionVariableTypes != null && questionVariableTypes.Length != 0;
        }

        private static bool QuestionTypeFilterApplied(string[] questionTypes)
        {
            return questionTypes != null && questionTypes.Length != 0;
        }

        public string[] Filter(Hashtable allQuestionStmts, string grid3DId)
        {
            // Looks the id up among question statements only. When it is absent, FirstOrDefault
            // returns a default entry whose Value is null, giving an empty array; otherwise the
            // column question ids come back in VarCols order.
            DictionaryEntry grid3Drootstmt = FilterOutNonQuestionStmtsAndQuestionsInside3DGrid(allQuestionStmts).FirstOrDefault(
                x => x.Key.ToString() == grid3DId);
            object guiControl = grid3Drootstmt.Value;
            if (guiControl == null)
            {
                return new string[0];
            }
            List<string> stringList = new List<string>();
            foreach (VarCol varcolumn in ((QuestionStmt) guiControl).VarCols)
            {
                stringList.Add(varcolumn.QuestionId);
            }
            return stringList.ToArray();
        }


        private List<DictionaryEntry> Filter(IEnumerable<DictionaryEntry> questionStmts,
                                             string[] filterCriteriaArray,
                                             Func<QuestionStmt, string[], string, bool> isMatch)
        {
            // Values that are not a QuestionStmt are dropped before the match delegate runs, and
            // the key is passed in as the question id.
            return questionStmts.Where(x =>
                                           {
                                               var questionStmt = x.Value as QuestionStmt;
                                               return questionStmt != null && isMatch(questionStmt, filterCriteriaArray, x.Key.ToString());
                                           }).ToList();
        }

        private bool IsVariableTypeMatch(QuestionStmt questionStmt, IEnumerable<string> questionVariableTypes, string qId)
        {
            // Case-insensitive: the statement's StmtType name is compared with each lower-cased
            // entry, so "text" and "Text" both match.
            return questionVariableTypes.Select(x => x.ToLowerInvariant()).Contains(questionStmt.StmtType.ToString().ToLowerInvariant());
        }

        private bool IsQuestionTypeMatch(QuestionStmt questionStmt, string[] questionTypes, string qId)
        {
            return _specifiersAndQuestionTypesMatcher.IsMatch(questionStmt, questionTypes, qId);            
        }

        private List<DictionaryEntry> GetQuestionsInsideLoop(IEnumerable<DictionaryEntry> questionStmts, string loopId)
        {
            return questionStmts.Where(x =>
                                           {
                                               var questionStmt = x.Value as QuestionStmt;
                                               // Only the last, innermost qualifier is compared, by
                                               // exact string equality, so a question in a loop
                                               // nested inside loopId is not included.
                                               return questionStmt != null && questionStmt.LoopQualifierList != null &&
                                                      questionStmt.LoopQualifierList.Count > 0 &&
                                                      questionStmt.LoopQualifierList[questionStmt.LoopQualifierList.Count - 1].ToString() == loopId;
                                           })
                                .ToList();
        }

        private List<DictionaryEntry> FilterOutQuestionsInsideLoops(IEnumerable<DictionaryEntry> questionStmts)
        {
            return questionStmts.Cast<DictionaryEntry>().Where(x =>
                                           {
                                               var questionStmt = x.Value as QuestionStmt;
                                               return questionStmt != null && (!IsQuestionInsideLoop(questionStmt));
                                           })
                                .ToList();
        }

        private List<DictionaryEntry> FilterOutNonQuestionStmtsAndQuestionsInside3DGrid(Hashtable questionStmts)
        {
            return questionStmts.Cast<DictionaryEntry>().Where(
                x =>
                    {
                        var questionStmt = x.Value as QuestionStmt;
                        // Grid statements survive only as 3D grid roots, checked on the declarator
                        // stored under the statement's own key; every other question type passes.
                        return questionStmt != null && (questionStmt.QuestionType != QuestionType.Grid || Is3DGridRoot(questionStmt, x.Key.ToString()));
                    }).ToList();
        }

        private static bool Is3DGridRoot(QuestionStmt questionStmt, string qid)
        {
            return questionStmt.QuestionType == QuestionType.Grid && (questionStmt.Declarators[qid].Specifiers & DeclSpecifiers.GRID3D) != 0;
        }

        private static bool IsQuestionInsideLoop(QuestionStmt questionStmt)
        {
            return questionStmt.LoopQualifierList != null && questionStmt.LoopQualifierList.Count > 0;
        }
    }

    /// <summary>
    /// Pairs a question id with its tree position so that Filter can sort the ids.
    /// </summary>
    public class QuestionIdWithIndex
    {
        public string QId { get; set; }
        public int Index { get; set; }
    }

    public class QuestionsFilterCreator
    {
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Reads filter settings from parallel arrays, where key i goes with value i, and both
        /// arrays must be non-null. Two empty arrays give null with no message, and unequal lengths
        /// give null with a message.
        /// </summary>
        public QuestionsFilter Create(string[] filterKeys, string[] filterValues)
        {
            if (filterKeys.Length == 0 && filterValues.Length == 0)
            {
                return null;
            }
            if (filterKeys.Length != filterValues.Length)
            {
                ErrorMessage = "There is a mismatch between the number of items in input tables.";
                return null;
            }

            var filter = new QuestionsFilter();
            for (int i = 0; i < filterKeys.Length; i++)
			{
			    try
			    {
			        // Keys are matched case-insensitively, unknown keys are ignored, and a
			        // repeated key overwrites the earlier value. Enum values parse
			        // case-insensitively; a value that fails to parse ends the loop with null and
			        // puts the exception text in ErrorMessage.
			        switch (filterKeys[i].ToLower())
			        {
			            case "questiontype":
			                filter.QuestionType = (QuestionType) Enum.Parse(typeof (QuestionType), filterValues[i], true);
			                filter.FilterByQuestionType = true;
			                break;
			            case "questionvariabletype":
			                filter.QuestionVariableType = (MetaVariableType) Enum.Parse(typeof (MetaVariableType), filterValues[i], true);
			                filter.FilterByQuestionVariableType = true;
			                break;
			        }
			    }
			    catch (Exception ex)
			    {
			        ErrorMessage = ex.ToString();
			        return null;
			    }
			}
            return filter;
        }
    }

    /// <summary>
    /// Each flag tells whether Create set the matching value; an unset value keeps the enum
    /// default.
    /// </summary>
    public class QuestionsFilter
    {
        public bool FilterByQuestionType { get; set; }
        public bool FilterByQuestionVariableType { get; set; }
        public QuestionType QuestionType { get; set; }

        public MetaVariableType QuestionVariableType { get; set; }
    }

    public class SpecifiersAndQuestionTypesMatcher : ISpecifiersAndQuestionTypesMatcher
    {
        /// <summary>
        /// Returns true as soon as any listed type name, compared case-insensitively, matches the
        /// declarator stored under qId. Unrecognised names are skipped, and an empty list gives
        /// false.
        /// </summary>
        public bool IsMatch(QuestionStmt questionStmt, string[] questionTypes, string qId)
        {            
            foreach (var item in questionTypes)
			{
			    int rootSpecifiers = questionStmt.Declarators[qId].Specifiers;
			    switch (item.ToLowerInvariant())
			    {
			        case "single":
			            // The "single" name needs only the CODED flag on the root declarator.
			            if ((rootSpecifiers & DeclSpecifiers.CODED) != 0)
			            {
			                return true;
			            }
			            break;
			        case "multi":
			            if (IsInMultiFamily(questionStmt, qId, IsMultiSpecifiersMatch))
			            {
			                return true;
			            }
			            break;
			        case "grid":
			            // "grid" requires the COMPOUND flag together with the MultiGrid question
			            // type. "multigrid" and "3dgrid" below both require the Grid question type
			            // with GRID3D and differ only in the TRANSPOSED flag.
			            if (IsGrid(rootSpecifiers, questionStmt))
			            {
			                return true;
			            }
			            break;
			        // The four list names all go through IsInMultiFamily and differ only in the
			        // flags each sub-declarator must carry.
			        case "ranking":
			            if (IsInMultiFamily(questionStmt, qId, IsRankingSpecifiersMatch))
			            {
			                return true;
			            }
			            break;
                    case "open text list":
                        if (IsInMultiFamily(questionStmt, qId, IsOpenTextSpecifiersMatch))
			            {
			                return true;
			            }
			            break;
                    case "numeric list":
			            if (IsInMultiFamily(questionStmt, qId, IsNumericSpecifiersMatch))
			            {
			                return true;
			            }
			            break;
                    case "open":
			            // "open" tests the root declarator itself, unlike "open text list", which
			            // tests the sub-declarators of a Multi question.
			            if (IsOpenTextSpecifiersMatch(rootSpecifiers))
			            {
			                return true;
			            }
			            break;
			        case "numeric":
			            if (IsNumericSpecifiersMatch(rootSpecifiers))
			            {
			                return true;
			            }
			            break;
			        case "date":
			            if ((rootSpecifiers & DeclSpecifiers.OPEN_DATE) != 0)
			            {
			                return true;
			            }
			            break;
			        case "geolocation":
			            if ((rootSpecifiers & DeclSpecifiers.OPEN_GEO) != 0)
			            {
			                return true;
			            }
			            break;
			        case "multigrid":
			            if (Is3DGrid(questionStmt, rootSpecifiers) && IsTransposeGridMatch(rootSpecifiers))
			            {
			                return true;
			            }
			            break;
			        case "3dgrid":
			            if (Is3DGrid(questionStmt, rootSpecifiers) && !IsTransposeGridMatch(rootSpecifiers))
			            {
			                return true;
			            }
			            break;
			        case "imageupload":
			            if ((rootSpecifiers & DeclSpecifiers.OPEN_PHOTO) != 0)
			            {
			                return true;
			            }
			            break;
			    }
			}
            return false;
        }

        private bool IsNumericSpecifiersMatch(int specifiers)
        {
            return (specifiers & DeclSpecifiers.NUMERIC) != 0;
        }

        private bool IsMultiSpecifiersMatch(int specifiers)
        {
            return (specifiers & DeclSpecifiers.DICHOTOMY) != 0;
        }
        private bool IsRankingSpecifiersMatch(int specifiers)
        {
            // Ranking and open text both need OPEN and split on ORDERED, so no declarator
            // satisfies both.
            return (specifiers & DeclSpecifiers.OPEN) != 0 && (specifiers & DeclSpecifiers.ORDERED) != 0;
        }
        
        private bool IsOpenTextSpecifiersMatch(int specifiers)
        {
            return (specifiers & DeclSpecifiers.OPEN) != 0 && (specifiers & DeclSpecifiers.ORDERED) == 0;
        }

        private bool IsInMultiFamily(QuestionStmt questionStmt, string qId, Func<int, bool> isSubItemSpecifiersMatch)
        {
            if (questionStmt.QuestionType != QuestionType.Multi)
            {
                return false;
            }
            // Every declarator must satisfy the predicate except the root (qId, ignoring case) and
            // those whose key ends with "_other". A Multi question with no such sub-declarators
            // matches, because All on an empty sequence is true.
            return questionStmt.Declarators.Cast<DictionaryEntry>().Where(x => !x.Key.ToString().EndsWith("_other")).All(x => String.Equals(x.Key.ToString(), qId, StringComparison.OrdinalIgnoreCase) ||
                   isSubItemSpecifiersMatch(((Declarator)x.Value).Specifiers));
        }
        
        private bool IsGrid(int rootSpecifiers, QuestionStmt questionStmt)
        {
            return (rootSpecifiers & DeclSpecifiers.COMPOUND) != 0 && questionStmt.QuestionType == QuestionType.MultiGrid;
        }

        private bool IsTransposeGridMatch(int specifiers)
        {
            return (specifiers & DeclSpecifiers.TRANSPOSED) != 0;
        }

        private bool Is3DGrid(QuestionStmt questionStmt, int specifiers)
        {
            // Same test as Is3DGridRoot, but on specifiers the caller has already read.
            return questionStmt.QuestionType == QuestionType.Grid && (specifiers & DeclSpecifiers.GRID3D) != 0;
        }

    }
}
