/*
 * Adds helpers over survey model objects. MaskIds collects the non-empty mask ids of a DirEnt
 * collection. ExpandAnswers replaces each loop-reference answer with one answer per loop entry,
 * reading the loop from RuntimeContextProvider.CurrentContext.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public static class ModelExtensions
    {
        public static string[] MaskIds(this Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.DirEntCollection dirEnts)
        {
            return dirEnts.OfType<Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.DirEnt>().Select(x => x.maskID).Where(x => !string.IsNullOrEmpty(x)).ToArray();
        }

        /// <summary>
        /// Runs lazily, so the runtime context and the current loop qualifier are read when the
        /// result is enumerated, not when this method is called.
        /// </summary>
        public static IEnumerable<AnswerModel> ExpandAnswers(this QuestionWithAnswersModel question)
        {
            foreach (var answer in question.Answers)
            {
                var loopAnswer = answer as LoopReferenceAnswerModel;
                if (loopAnswer != null)
                {
                    var loopStmt = RuntimeContextProvider.CurrentContext.GetLoopStmt(loopAnswer.LoopName);

                    System.Collections.ArrayList ig = null;
                    var dirEnts = loopStmt.Dir.GetStaticOrderWithOverriddenMaskId(0, null, ref ig, Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.TraverseOrderType.INORDER, true, RuntimeContextProvider.CurrentContext.CurrentLoopQualifier);
                    var domainMembers = loopStmt.Decl.Domain.GetMembersWithOverriddenMaskId(0);

                    foreach (Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.DirEnt dirEnt in dirEnts)
                    {
                        // The entry's Index picks the matching domain member, whose value is cast
                        // to LangObj for the answer text.
                        var langObj = (Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.LangObj)domainMembers[dirEnt.Index].Value;

                        // The field name is the question id for a SingleQuestionModel, and the id
                        // plus the mask id otherwise; e.g. question "q5" with mask "2" gives
                        // "q5_2".
                        yield return new AnswerModel
                        {
                            Code = dirEnt.maskID,
                            FieldName = question is SingleQuestionModel ? question.Id : question.Id + "_" + dirEnt.maskID,
                            Text = langObj
                        };
                    }
                    continue;
                }
                yield return answer;
            }
        }
    }
}
