/*
 * Holds the answers of one question for searching and paging, always filtered through the
 * question's answer mask. The constructor flattens the answers, drops group headers, and splits
 * off exclusive, other and locked answers. It then builds a text index keyed by the answer text in
 * the chosen language. Each public member sends its candidates through ApplyMasking, so every
 * result reflects the runtime context current at the time of the call.
 */
#region Using Directives
using global::System;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
#endregion

namespace Tortebex.Lormenia.SurveyEngine.Common;

    public class SearchableAnswerList
    {
        private readonly int _answerMaskId;
        private readonly AnswerModel[] _allAnswers;
        private readonly AnswerModel[] _exclusive;
        private readonly AnswerModel[] _otherNotExclusive;
        private readonly AnswerModel[] _lockPosition;
        private readonly Index<AnswerModel> _index;

        public const int AnswersPerPage = 10;

        public SearchableAnswerList(QuestionWithAnswersModel question, int language)
        {
            _answerMaskId = question.AnswersMaskId;
            // Every group list and the search index are built from this one header-free array.
            _allAnswers = question.ExpandAnswers().Where(x => !x.IsGroupHeader).ToArray();
            _exclusive = _allAnswers.Where(x => x.IsExclusive).ToArray();
            _otherNotExclusive = _allAnswers.Where(x => !x.IsExclusive && x.IsOther).ToArray();
            // The groups never overlap: an exclusive answer goes only to _exclusive, and an answer
            // counts as locked only if it is neither exclusive nor other.
            _lockPosition = _allAnswers.Where(x => x.LockPosition && !x.IsExclusive && !x.IsOther).ToArray();

            // The index matches answer text case-insensitively, normalized by
            // SearchIndexStringNormalizer and ordered by SearchIndexOutputComparer.
            IEnumerable<KeyValuePair<string, AnswerModel>> input = _allAnswers.Select(x => new KeyValuePair<string, AnswerModel>(x.Text.get(language), x));
            _index = new Index<AnswerModel>(input, StringComparer.OrdinalIgnoreCase, new SearchIndexOutputComparer(), new SearchIndexStringNormalizer());
        }

        public IEnumerable<AnswerModel> ExclusiveAnswers
        {
            get { return ApplyMasking(_exclusive); }
        }

        public IEnumerable<AnswerModel> OtherAnswers
        {
            get { return ApplyMasking(_otherNotExclusive); }
        }

        public IEnumerable<AnswerModel> LockedAnswers
        {
            get { return ApplyMasking(_lockPosition); }
        }

        public IEnumerable<AnswerModel> FilterAnswers( Func<AnswerModel,bool> filter )
        {
            return ApplyMasking(_allAnswers.Where(filter));
        }

        public IEnumerable<AnswerModel> Search(string searchText, int skip, int take)
        {
            // The mask is applied before exclusive, other and locked answers are dropped and
            // before paging, so hidden answers use up no page slots; with skip 10 and take 10 this
            // returns visible matches 11 to 20.
            return ApplyMasking(_index.Search(searchText).Select(x => x.Value)).Where(x => !x.IsExclusive && !x.IsOther && !x.LockPosition).Skip(skip).Take(take);
        }

        private IEnumerable<AnswerModel> ApplyMasking(IEnumerable<AnswerModel> answers)
        {
            // The input is enumerated twice below, once to build the entries and once in the Join,
            // so it is materialized first.
            answers = answers.ToArray();
            var c = new DirEntCollection(answers.Select(x => new DirEnt(x.Code, 0, 0, AnswerItemType.Normal)));
            // The runtime context masks entries built from answer codes against _answerMaskId.
            var result = RuntimeContextProvider.CurrentContext.MaskDirEntCollection(c, _answerMaskId).OfType<DirEnt>();
            // Joining Code to maskID keeps the input order and drops each answer whose code has no
            // surviving entry.
            return answers.Join(result, answer => answer.Code, dirent => dirent.maskID, (answer, dirent) => answer).ToArray();
        }
    }
