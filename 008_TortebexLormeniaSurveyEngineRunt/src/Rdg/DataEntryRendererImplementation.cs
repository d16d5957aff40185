/*
 * Builds the page's question data model while the page is rendered, by handling renderer callbacks
 * instead of producing markup. QuestionBegin creates a question object for the layout type, and
 * input callbacks (check boxes, open inputs, drop-downs, searchable multis) fill in its answers,
 * scales and child questions. In 3D grids, GridRowBegin or GridCellBegin must run before each
 * cell's inputs, because they set the answer precode those inputs use. QuestionEnd adds the
 * question to PageForm and restores values from oldPageForm, or loads the stored response. Display
 * fills the page-level session, loop and error data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using SearchableListItem = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SearchableListItem;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Rdg
{
	public class DataEntryRendererImplementation : RendererBase
	{
		#region Fields

		/// <summary>
		/// Question being built between QuestionBegin and QuestionEnd; every input callback
		/// branches on its runtime type.
		/// </summary>
		private QuestionBase currentQuestion;
        /// <summary>
        /// Row or column mask ID of the 3D grid cell now being rendered; the 3D branches use it as
        /// the answer precode and strip it from identifiers.
        /// </summary>
        private string current3dAnswerPrecode;
        /// <summary>
        /// Set by GridCellBegin and read by CheckInputProcess to choose between a grid child
        /// question and a single child question.
        /// </summary>
        private bool isGridIn3dGrid;

	    /// <summary>
	    /// Kept from QuestionBegin so GridCellBegin can tell whether the grid is transposed.
	    /// </summary>
	    private InputLayout currentQuestionInputLayout;

		#endregion

        /// <summary>
        /// For untransposed 3D grids, each row is one answer, so the row's mask ID becomes the
        /// current precode; transposed grids take it from the column in GridCellBegin.
        /// </summary>
        public void GridRowBegin(GridLayout gl, int rowNum)
        {
            if (currentQuestion is Grid3dQuestion && !gl.Transposed)
            {
                DirEntCollection dir = gl.RowOrder;
                current3dAnswerPrecode = dir[rowNum].maskID;
            }
        }

        /// <summary>
        /// Caret characters become a numeric entity before the value is HTML-encoded.
        /// </summary>
        private string GetOpenInputDisplayValue(OpenInput oi)
        {
            string value = runtimeCtxt.GetDispValue(oi.Decl);
            if (null != value)
                value = value.Replace("^", "&#94;");
            return HttpUtil.HtmlEncode(value);
        }

        /// <summary>
        /// Identifier of the last open input taken as an "other" field; CheckInputProcess compares
        /// it to mark a 3D answer as IsOther, so the open input must come first.
        /// </summary>
        string _otherField = null;
		public override void OpenInputProcess(OpenInput oi)
		{
			// Open inputs with the -3 marker in rows or columns, or whose identifier ends in
			// "_other", are only recorded and add no answer.
			if (oi.cols == -3 || oi.rows == -3 || oi.Decl.Ident.EndsWith("_other"))
			{
				this._otherField = oi.Decl.Ident;
				return;
			}
            // The precode is the input Id after the question ID and its underscore, e.g. Id "Q1_3"
            // on question "Q1" gives "3".
            if (this.currentQuestion is OpenQuestion)
            {
                ((OpenQuestion)this.currentQuestion).Value = GetOpenInputDisplayValue(oi);
            }
            else if (currentQuestion is MultiQuestion)
            {
                ((MultiQuestion) currentQuestion).AddAnswer(new Answer(
                    oi.Id.Substring(currentQuestion.QuestionId.Length + 1,
                                    oi.Id.Length - currentQuestion.QuestionId.Length - 1),
                    oi.Decl.Ident) {Value = GetOpenInputDisplayValue(oi)});
            }
            else if (currentQuestion is Grid3dQuestion)
            {
                // For 3D grids, the child identifier is the declared identifier minus "_" and the
                // precode, e.g. "Q5_a_2" with precode "2" gives "Q5_a".
                Grid3dQuestion grid3dQuestion = (Grid3dQuestion)currentQuestion;
                if (!grid3dQuestion.ContainsAnswer(current3dAnswerPrecode))
                {
                    grid3dQuestion.AddAnswer(
                        new Answer(current3dAnswerPrecode, currentQuestion.QuestionId + "_" + current3dAnswerPrecode));
                }

                string childQuestionId = oi.Decl.Ident.Substring(0,
                                                         oi.Decl.Ident.Length - current3dAnswerPrecode.Length - 1);
                if ((MultiQuestion) grid3dQuestion.GetQuestion(childQuestionId) == null)
                {
                    grid3dQuestion.AddQuestion(new MultiQuestion(childQuestionId));
                }
            }
		}

		/// <summary>
		/// Records the 3D-grid context before a cell's inputs are processed; only a transposed
		/// layout takes the precode from the column, and negative column numbers are skipped.
		/// </summary>
		public void GridCellBegin(LayoutBox box, LangObj colLabel, int columnNumber, int rowNumber, bool gridIn3dGrid)
		{
            isGridIn3dGrid = gridIn3dGrid;

            if (currentQuestion is Grid3dQuestion)
            {
                if (columnNumber >= 0)
                {
                    GridLayout gridLayout = currentQuestionInputLayout as GridLayout;
                    if (gridLayout != null && gridLayout.Transposed)
                    {
                        current3dAnswerPrecode = gridLayout.ColumnOrder[columnNumber].maskID;
                    }
                }
            }
		}

		/// <summary>
		/// Adds what one check input implies to the current question; existing answers, scales and
		/// child questions are not added twice.
		/// </summary>
		public void CheckInputProcess(CheckInput ci)
		{
			if (currentQuestion is MultiQuestion)
			{
                ((MultiQuestion)currentQuestion).AddAnswer(new Answer(
                                                                            ci.Id.Substring(currentQuestion.QuestionId.Length + 1,
                                                                            ci.Id.Length - currentQuestion.QuestionId.Length - 1),
                                                                            ci.Decl.Ident));
			}
			else if (currentQuestion is SingleQuestion)
			{
			    ((SingleQuestion) currentQuestion).AddAnswer(new Answer(ci.Value, ci.Decl.Ident+"_"+ci.Value));
			}
			else if (currentQuestion is GridQuestion)
			{
                // For a grid, the check value is the scale point and the identifier's suffix after
                // the question ID is the row precode.
                string scaleValue = ci.Value;

                string precode = ci.Decl.Ident.Substring(currentQuestion.QuestionId.Length + 1);

		        GridQuestion gridQuestion = currentQuestion as GridQuestion;
				
				if (!gridQuestion.ContainsScale(scaleValue))
					gridQuestion.AddScale(new Scale(scaleValue));

				if (!gridQuestion.ContainsAnswer(precode))
					gridQuestion.AddAnswer(new Answer(precode, ci.Decl.Ident));
			}
            else if (currentQuestion is Grid3dQuestion)
            {
                Grid3dQuestion grid3dQuestion = (Grid3dQuestion)currentQuestion;
                if (!grid3dQuestion.ContainsAnswer(current3dAnswerPrecode))
                {
                    // The answer is marked IsOther when the recorded "other" field is this
                    // answer's identifier plus "_other", e.g. "Q7_2_other" for answer "Q7_2".
                    string qValue = String.Format("{0}_{1}", currentQuestion.QuestionId, current3dAnswerPrecode);
                    grid3dQuestion.AddAnswer(new Answer(current3dAnswerPrecode, qValue) { IsOther = (_otherField == qValue + "_other") });
                }

                // Coded inputs make either a grid child (grid nested in a 3D grid) collecting
                // scale values, or a single child keyed by the full identifier; uncoded inputs
                // make a multi child.
                if ((ci.Decl.Specifiers & DeclSpecifiers.CODED) != 0)
                {
                    if (isGridIn3dGrid)
                    {
                        string childQuestionId = ci.Decl.Ident.Substring(0,
                                ci.Decl.Ident.Length - current3dAnswerPrecode.Length - 1);

                        GridQuestion childQuestion = (GridQuestion)grid3dQuestion.GetQuestion(childQuestionId);
                        if (childQuestion == null)
                        {
                            childQuestion = new GridQuestion(childQuestionId);
                            grid3dQuestion.AddQuestion(childQuestion);
                        }

                        if (!childQuestion.ContainsScale(ci.Value))
                        {
                            childQuestion.AddScale(new Scale(ci.Value));
                        }
                    }
                    else
                    {
                        string childQuestionId = ci.Decl.Ident;
                        if ((SingleQuestion) grid3dQuestion.GetQuestion(childQuestionId) == null)
                        {
                            grid3dQuestion.AddQuestion(new SingleQuestion(childQuestionId));
                        }
                    }
                }
                else
                {
                    string childQuestionId = ci.Decl.Ident.Substring(0,
                                ci.Decl.Ident.Length - current3dAnswerPrecode.Length - 1);
                    if ((MultiQuestion) grid3dQuestion.GetQuestion(childQuestionId) == null)
                    {
                        grid3dQuestion.AddQuestion(new MultiQuestion(childQuestionId));
                    }
                }
            }
		}

		/// <summary>
		/// Replaces PageForm with a copy whose IsDynamicQuestionCallback is cleared, then sets the
		/// respondent, state, sequence and error data on it.
		/// </summary>
		public void Display(FSM_Page page)
		{
            PageForm pageForm = new PageForm();
            pageForm.CopyProperties(this.PageForm);
            pageForm.IsDynamicQuestionCallback = false;
            PageForm = pageForm;

		    PageForm.RespondentId = Kernel.Respondent.RespondentId;
            PageForm.Sid = Kernel.Respondent.Sid;
            PageForm.State = page.RetState.Id;
            PageForm.SequenceNumber = Kernel.NextSequenceNumber;

            if (Kernel.CallBlockState != null)
            {
                PageForm.CallBlockState = Kernel.CallBlockState.StackString;
            }

            // Active loops are joined with ";" using each loop's string form; without loops, Loop
            // is set to null.
            if (Kernel.LoopContext.Count > 0)
			{
				StringBuilder loops = new StringBuilder();
				foreach (LoopStmt loop in Kernel.LoopContextManager.LoopContext)
				{
					if (loops.Length > 0)
						loops.Append(";");
					loops.Append(loop);
				}
                PageForm.Loop = loops.ToString();
			}
			else
			{
                PageForm.Loop = null;
			}
            if (Kernel.ErrorManager.InternalErrorException != null)
            {
                PageForm.InternalError = Kernel.ErrorManager.InternalErrorException;
            }
            // Page error messages are taken in the respondent's language.
            PageForm.ErrorMessages = Kernel.ErrorManager.ErrorMessageDictionary.GetErrorMessages(Kernel.Respondent.LanguageId);
		}

		/// <summary>
		/// Adds the drop-down's domain members in their calculated order.
		/// </summary>
		public void DropDownProcess(DropDown dd)
		{
			DirEntCollection order = dd.Decl.Domain.Dir.CalculatedOrder;
			// For a single question, group headers are skipped and each member becomes an answer
			// named "<id>_<member>".
			if (currentQuestion is SingleQuestion)
			{
				foreach (DirEnt dirEnt in order)
				{
					if (dirEnt.IsGroupHeader)
						continue;
					DomainMember member = dd.Decl.Domain.Members[dirEnt.Index];

                    ((SingleQuestion)this.currentQuestion).AddAnswer(new Answer(member.Ident, dd.Id + "_" + member.Ident));
				}
			}
			else if (currentQuestion is GridQuestion)
			{
                GridQuestion gridQuestion = (GridQuestion)currentQuestion;
                // Only the first drop-down of a grid fills the scales; later rows reuse them and
                // add only their row answer.
                if (gridQuestion.Scales.Length == 0)
				{
					
					foreach (DirEnt dirEnt in order)
					{
                    	DomainMember member = dd.Decl.Domain.Members[dirEnt.Index];

						gridQuestion.AddScale(new Scale(member.Ident));
					}

				}

				{
                    string precode = dd.Id.Substring(currentQuestion.QuestionId.Length + 1);
					
					if (!gridQuestion.ContainsAnswer(precode))
					{
                        gridQuestion.AddAnswer(new Answer(precode, dd.Id));
					}
				}
			}
            else if (currentQuestion is Grid3dQuestion)
            {
                // For 3D grids, a child grid question is made on the first drop-down with that
                // child identifier, and its scales are filled then, once.
                Grid3dQuestion grid3dQuestion = (Grid3dQuestion)currentQuestion;
                if (!grid3dQuestion.ContainsAnswer(current3dAnswerPrecode))
                {
                    grid3dQuestion.AddAnswer(
                        new Answer(current3dAnswerPrecode, currentQuestion.QuestionId + "_" + current3dAnswerPrecode));
                }
                

                string childQuestionId = dd.Decl.Ident.Substring(0, dd.Decl.Ident.Length - current3dAnswerPrecode.Length - 1);

                GridQuestion childQuestion = (GridQuestion)grid3dQuestion.GetQuestion(childQuestionId);
                if (childQuestion == null)
                {
                    childQuestion = new GridQuestion(childQuestionId);
                    grid3dQuestion.AddQuestion(childQuestion);

                    foreach (DirEnt dirEnt in order)
                    {
                        DomainMember member = dd.Decl.Domain.Members[dirEnt.Index];

                        childQuestion.AddScale(new Scale(member.Ident));
                    }

                }
            }
		}

		/// <summary>
		/// Starts a new model question from the layout's questionType, compared in lower case with
		/// the invariant culture.
		/// </summary>
		public override void QuestionBegin(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question q)
		{
		    currentQuestionInputLayout = q.InputLayout;

			switch (q.InputLayout.questionType.ToLower(CultureInfo.InvariantCulture))
			{
				// A searchable multi uses the same model as a multi; its answers come from
				// RenderSearchableMulti.
				case "searchablemulti":
				case "multi":
					currentQuestion = new MultiQuestion(q.Id);
					break;
				case "single":
					currentQuestion = new SingleQuestion(q.Id);
					break;
				case "open":
					currentQuestion = new OpenQuestion(q.Id);
					break;
				case "grid":
					currentQuestion = new GridQuestion(q.Id);
					break;
                case "grid3d":
					currentQuestion = new Grid3dQuestion(q.Id);
					break;
                case "hierarchy":
			        // A hierarchy reads its settings from the first part in the layout's cell (0,
			        // 0).
			        var hierarchy = (Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.HierarchyQuestion) q.InputLayout.GetContent(0, 0).Parts[0];
                    currentQuestion = new Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page.HierarchyQuestion(q.Id,
                        hierarchy.Id, hierarchy.ForceLeafSelection);
                    break;
				case "audiocapture":
					currentQuestion = new AudioCaptureQuestion(q.Id);
					break;
				case "videocapture":
					currentQuestion = new VideoCaptureQuestion(q.Id);
					break;
			}

			var isSearchableMulti = q.InputLayout.questionType.ToLower(CultureInfo.InvariantCulture) == "searchablemulti";
			//not support dynamic on searchable multi since currently getMultiQSM is not possible when reopening a page
			currentQuestion.IsTrigger = !isSearchableMulti && surveyPackageCacheEntry.SurveyPackage.DynamicQuestionTriggers.ContainsKey(q.Id);
			currentQuestion.IsDynamic = !isSearchableMulti && surveyPackageCacheEntry.SurveyPackage.DynamicQuestions.Contains(new string[] {q.Id});

            // Error flag and messages are attached per question, with messages in the respondent's
            // language.
            currentQuestion.ErrorFlag = Kernel.ErrorManager.GetQuestionErrorFlag(q);
            currentQuestion.ErrorMessages =
                Kernel.ErrorManager.GetQuestionErrorMessageDictionary(q).GetErrorMessages(Kernel.Respondent.LanguageId);
            
			// Maps the visual question's meta variable flag to the model enum; any other flag
			// gives None.
			if (q.Flag == Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question.MetaVariableType.Customer)
				currentQuestion.QuestionMetaType = QuestionMetaType.Customer;
			else if (q.Flag == Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question.MetaVariableType.Internal)
				currentQuestion.QuestionMetaType = QuestionMetaType.Internal;
			else if (q.Flag == Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question.MetaVariableType.TestAttribute)
				currentQuestion.QuestionMetaType = QuestionMetaType.TestAttribute;
			else if (q.Flag == Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question.MetaVariableType.Harm)
				currentQuestion.QuestionMetaType = QuestionMetaType.Harm;
			else
				currentQuestion.QuestionMetaType = QuestionMetaType.None;

		}

		/// <summary>
		/// Adds the finished question to PageForm before filling values, so the values land on the
		/// object the form holds.
		/// </summary>
		public void QuestionEnd(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question q)
		{
			PageForm.AddQuestion(currentQuestion);

            //previous question value
            var old = oldPageForm.FindQuestion(currentQuestion.QuestionId);
            // A question found in the previous page form gets its earlier values back; otherwise
            // it starts from the stored response.
            if (old != null)
            {
                if (currentQuestion is Grid3dQuestion)
                {
                    var grid3D = currentQuestion as Grid3dQuestion;
                    // For 3D grids, values are copied per child by question ID; a child missing
                    // from the new question yields a null target, and the as-casts then skip both
                    // copies.
                    foreach (Grid3dChildQuestion childOld in ((Grid3dQuestion)old).Questions)
                    {
                        CopyQuestionValues(childOld, grid3D.GetQuestion(childOld.QuestionId));
                    }
                }
                else
                {
                    CopyQuestionValues(old, currentQuestion);
                }
            }
            else
            {
                //no saved value, populate initial value
                PopulateValues(currentQuestion);
            }

		}

        /// <summary>
        /// Only single questions get an initial value from the runtime context; other types start
        /// empty.
        /// </summary>
        private void PopulateValues(QuestionBase question)
        {
            SingleQuestion sq = question as SingleQuestion;
            if (null != sq)
            {
                sq.Value = runtimeCtxt.GetResponse(sq.QuestionId);
            }
        }

        /// <summary>
        /// Copies values between questions of compatible shapes: the question value when both carry
        /// one, then answer values matched by precode.
        /// </summary>
        internal static void CopyQuestionValues(QuestionBase sourceQuestion, QuestionBase targetQuestion)
        {
            IQuestionWithValue target = targetQuestion as IQuestionWithValue;
            IQuestionWithValue source = sourceQuestion as IQuestionWithValue;
            if (null != target && null != source)
            {
                target.Value = source.Value;
            }

            QuestionWithAnswers target2 = targetQuestion as QuestionWithAnswers;
            QuestionWithAnswers source2 = sourceQuestion as QuestionWithAnswers;
            if (null != target2 && null != source2)
            {
                // Only answers present in the target are filled; target answers with no source
                // precode keep their values, and source-only answers are ignored.
                foreach (var answer in target2.Answers)
                {
                    Answer sourceAnswer = source2.GetAnswerFromPrecode(answer.AnswerPrecode);
                    if (null != sourceAnswer)
                    {
                        answer.Value = sourceAnswer.Value;
                        answer.OtherValue = sourceAnswer.OtherValue;
                    }
                }
            }
        }

        /// <summary>
        /// Gathers the precodes from all four lists, without duplicates and in first-seen order,
        /// and adds one answer per precode to the current multi question.
        /// </summary>
        public void RenderSearchableMulti(SearchableMulti sm, 
                                          List<SearchableListItem> searchElements,
                                          List<SearchableListItem> otherNonExclusiveElements,
                                          List<SearchableListItem> exclusiveElements,
                                          List<SearchableListItem> selectedElements)
        {
            
            var questionId = sm.Declarator.Ident;
            var codes = new List<string>();

            AddToCodes(searchElements, questionId, codes);
            AddToCodes(otherNonExclusiveElements, questionId, codes);
            AddToCodes(exclusiveElements, questionId, codes);
            AddToCodes(selectedElements, questionId, codes); 

            foreach (var code in codes)
            {
                ((MultiQuestion)this.currentQuestion).AddAnswer(new Answer(code, questionId + "_" + code));
            }
                
        }

        /// <summary>
        /// The precode is the field name after the question ID and underscore, e.g. "Q9_12" on "Q9"
        /// gives "12"; a precode already in the list is skipped.
        /// </summary>
        private static void AddToCodes(IEnumerable<SearchableListItem> listItems, string questionId, List<string> codes)
        {
            foreach (var element in listItems)
            {
                var precode = element.FieldName.Substring(questionId.Length + 1);
                if (!codes.Contains(precode))
                    codes.Add(precode);
            }
        }
        

	}
}
