/*
 * Exposes survey-runtime operations to survey scripts. It reads and changes interview state held
 * by the kernel, queries question declarations and per-question error flags, and forwards panel,
 * quota, mail, routing, call-center and offline-device requests to services fetched from the
 * service locator. Most members read the current respondent, request and channel through the
 * kernel given to the constructor. Many operations are skipped or stubbed in RDG mode, test mode,
 * fast-forward or review, or for in-memory survey packages, and the panel calls pause the kernel's
 * safety timer around each remote call. Redirect and Redo keep per-thread counters that stop
 * endless loops in RDG mode, and Redo restores loop and call-block state before jumping the state
 * machine back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using System.Text;
using Tortebex.Lormenia.Authoring;
using Tortebex.Lormenia.Authoring.Capi;
using Tortebex.Lormenia.Authoring.InterviewHistory;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.Licensing;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util;
using Tortebex.Framework.DataService;
using Lormenia.Extensibility.Framework;
using Lormenia.Extensibility.Framework.SurveyScriptingExtension;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	/// <summary>
	/// Explicit interface members are reachable only through an IScriptSupport reference, which is
	/// why internal calls such as Redirect and GetRespondentUrl first cast this to the interface.
	/// </summary>
	public class ScriptSupportManager : IScriptSupport
	{
		private readonly Kernel _kernel;
		private readonly SurveyPackageCacheEntry _surveyPackageCacheEntry;
		private readonly StateMachine _stateMachine;
		private readonly ValidationManager _validationManager;
		/// <summary>
		/// Per-instance cache of table id to schema GUID filled by ValidateTableSchemaPermission,
		/// so each table costs its two service lookups only the first time this instance checks it.
		/// </summary>
		private readonly Dictionary<int, Guid> _tableIdToSchemaGuid;
		/// <summary>
		/// Static and thread-static: each thread gets its own counter map, shared by every instance
		/// on that thread and keyed by state number plus target URL. An initializer on a
		/// thread-static field would run on one thread only, so the map is created lazily by
		/// RdgLoopDetectionForRedirect instead.
		/// </summary>
		[ThreadStatic]
		private static Dictionary<string, int> _rdgLoopDetectionForRedirect;
		/// <summary>
		/// Same per-thread scheme as the redirect map, but keyed by state number alone and used by
		/// Redo.
		/// </summary>
		[ThreadStatic]
		private static Dictionary<int, int> _rdgLoopDetectionForRedo;

		internal ScriptSupportManager(
			Kernel kernel,
			SurveyPackageCacheEntry surveyPackageCacheEntry,
			ValidationManager validationManager)
		{
			_kernel = kernel;
			_surveyPackageCacheEntry = surveyPackageCacheEntry;
			// The state machine is taken from the cached package once, so Redo and
			// RedirectToExternalSurvey resolve state numbers against the package this instance was
			// built with.
			_stateMachine = surveyPackageCacheEntry.SurveyPackage.FSM;
			_validationManager = validationManager;
			_tableIdToSchemaGuid = new Dictionary<int, Guid>();
		}

		private int QuestionErrors()
		{
			// Reads the error flag word the error manager holds for the current question of the
			// validation manager passed in; each helper below masks one bit of it and the
			// Has...Error properties compare the result with zero. Example: a flag of 18 makes
			// ExclusivityError return 2, NotSelectedError return 16 and every other helper return
			// 0.
			return _kernel.ErrorManager.GetQuestionErrorFlag(_validationManager.CurrentQuestion);
		}

		private int MissingRequiredError()
		{
			return QuestionErrors() & 1;
		}

		private int ExclusivityError()
		{
			return QuestionErrors() & 2;
		}

		private int SizeError()
		{
			return QuestionErrors() & 4;
		}

		private int NotSpecifiedError()
		{
			return QuestionErrors() & 8;
		}

		private int NotSelectedError()
		{
			return QuestionErrors() & 16;
		}

		private int RankError()
		{
			return QuestionErrors() & 32;
		}

		private int NumericError()
		{
			return QuestionErrors() & 128;
		}

		private int XssSafeError()
		{
			return QuestionErrors() & 4096;
		}

		private int PrecisionError()
		{
			return QuestionErrors() & 256;
		}

		private int ScaleError()
		{
			return QuestionErrors() & 512;
		}

		private int PasswordError()
		{
			return QuestionErrors() & 32768;
		}

		private int MultiItemsSelectedError()
		{
			return QuestionErrors() & 2048;
		}

		private int DateError()
		{
			return QuestionErrors() & 16384;
		}

		private int RangeError()
		{
			return QuestionErrors() & 1024;
		}

		public bool IsEmail(string arg)
		{
			return IsEmail(arg, false);
		}

		public bool IsEmail(string arg, bool allowEmpty)
		{
			// The middle false is a fixed validator option that scripts cannot change; only
			// allowEmpty is exposed to them.
			return EmailAddressValidator.IsValidEmail(arg, false, allowEmpty);
		}

		private SurveyArrayList GetAnswerOrder(string ident)
		{
			// The question itself must carry the question specifier bit checked by GetDecl,
			// otherwise SurveyEngineException is thrown before any member is read.
			Common.DataCarriers.Common.DomainMemberCollection domainMembers = GetDecl(ident, "GetAnswerOrder", false).Domain.Members;
			SortedList<int, string> orderList = new SortedList<int, string>(domainMembers.Count);
			foreach (Common.DataCarriers.Common.DomainMember t in domainMembers)
			{
				// Each answer is stored under its own category declarator named
				// questionId_memberId, for example q3_b for member b of q3; a missing or wrongly
				// typed declarator throws.
				string questionIdent = ident + "_" + t.Ident;
				Common.DataCarriers.Common.Declarator decl = GetDecl(questionIdent, "GetAnswerOrder", true);
				string categoryValue = GetCategoryValue(decl);
				if (categoryValue != null)
				{
					// The response is a 1-based position turned into a 0-based sort key. Example:
					// responses a="2", b="1" and c unanswered give keys 1→a and 0→b, so the result
					// is [b, a]. Int32.Parse throws on a non-numeric response and SortedList.Add
					// throws ArgumentException when two answers claim the same position.
					orderList.Add(Int32.Parse(categoryValue) - 1, t.Ident);
				}
			}
			// SortedList keeps its keys ascending, so copying Values yields answers in rank order;
			// unanswered members are absent, so the list can be shorter than the domain.
			var arrayList = new string[orderList.Count]; //Create sized array
			orderList.Values.CopyTo(arrayList, 0);
			return new SurveyArrayList(arrayList);
		}

		private IExprObj GetNthAnswer(string ident, int position)
		{
			Common.DataCarriers.Common.Declarator declarator = GetDecl(ident, "GetNthAnswer", false);
			// Fallback when no answer holds the position: a capture-order object on the question
			// itself with an empty member ident.
			ExprObj expression = new ExprObjCaptureOrder(declarator, "");
			Common.DataCarriers.Common.DomainMemberCollection domainMembers = declarator.Domain.Members;
			// Positions are matched as invariant-culture text, so position 2 only matches a stored
			// response of exactly "2"; a value such as "02" does not match.
			String positionAsString = position.ToString(CultureInfo.InvariantCulture);
			foreach (Common.DataCarriers.Common.DomainMember t in domainMembers)
			{
				string questionIdent = ident + "_" + t.Ident;
				Common.DataCarriers.Common.Declarator decl = GetDecl(questionIdent, "GetNthAnswer", true);
				string categoryValue = GetCategoryValue(decl);
				// Stops at the first member in domain order whose response equals the position, so
				// if two members share a position the earlier one wins.
				if (null != categoryValue && 0 == String.Compare(categoryValue, positionAsString))
				{
					expression = new ExprObjCaptureOrder(decl, t.Ident);
					break;
				}
			}
			return expression;
		}

		private string GetCategoryValue(Common.DataCarriers.Common.Declarator categoryDeclarator)
		{
			// Both callers skip a member when this returns null.
			return _kernel.BufferManager.GetResponse(categoryDeclarator, (ArrayList)null);
		}

		private Common.DataCarriers.Common.Declarator GetDecl(string ident, string function, bool isCategory)
		{
			Common.DataCarriers.Common.Declarator declarator = _kernel.DeclaratorStatementManager.GetDecl(ident);
			// isCategory picks the specifier bit the declarator must carry: 128 for category
			// declarators, 16 for the question itself. A missing declarator and a declarator
			// without that bit both raise SurveyEngineException naming the calling function.
			int compareSpecifier = isCategory ? 128 : 16;
			if (declarator == null)
			{
				// Placeholders are reordered: {1} is the function name, {0} the ident and {2} the
				// kind of item looked up.
				throw new SurveyEngineException(string.Format("Error in call to {1}: '{0}'. Could not find {2} \n", ident, function, isCategory ? "category" : "question"));
			}

			if ((declarator.Specifiers & compareSpecifier) == 0)
			{
				throw new SurveyEngineException(string.Format("Wrong question type used in call to {1}: '{0}'.  Answers should reflect order \n", ident, function));
			}
			return declarator;
		}

		private Set GetFormPrecodes(string ident, bool includeGroupHeaders)
		{
			// Returns member idents only for coded, compound or 3D grid questions; any other
			// declarator yields an empty set rather than an error, while an unknown ident throws.
			Common.DataCarriers.Common.Declarator declarator = _kernel.DeclaratorStatementManager.GetDecl(ident);

			if (declarator == null)
			{
				throw new SurveyEngineException("Undefined question ID '" + ident + "' used in call to a()\n");
			}

			Set returnSet = new Set();
			// Answer specifiers
			if ((declarator.Specifiers & (DeclSpecifiers.CODED | DeclSpecifiers.COMPOUND | DeclSpecifiers.GRID3D)) != 0)
			{
				foreach (Common.DataCarriers.Common.DomainMember domainMember in declarator.Domain.Members)
				{
					// Group-header precodes are dropped unless includeGroupHeaders is set; the
					// script entry point in this class passes false.
					bool include = includeGroupHeaders || (!declarator.Domain.Dir.GroupHeaderPrecodes.Contains(domainMember.Ident));
					if (include)
					{
						returnSet.add(domainMember.Ident);
					}
				}
			}
			return returnSet;
		}

		private Set Filter(string formId, string prefix)
		{
			// The short form keeps no extra items and passes false for exclusive or other items.
			return Filter(formId, prefix, null, false);
		}

		private Set Filter(string formId, string prefix, ISet includeItems, bool includeExclusiveOrOtherItemsInResultSet)
		{
			// Side effect: when no current question is recorded yet, the filtered form becomes the
			// current question of the runtime context for the rest of the request.
			if (RuntimeContextProvider.CurrentContext.CurrentQuestionId == null)
			{
				RuntimeContextProvider.CurrentContext.CurrentQuestionId = formId;
			}
			Set returnSet = new Set();
			Common.DataCarriers.Common.Declarator declarator = _kernel.DeclaratorStatementManager.GetDecl(formId);
			Domain formDomain = declarator.Domain;
			// Only the low five specifier bits choose the behaviour: values 1 and 16 are filtered
			// and anything else throws, but the type is only checked when a prefix is given.
			int answerSpecifier = declarator.Specifiers & 31;
			int currentLanguage = _kernel.Respondent.LanguageId;

			// An empty or null prefix returns every domain member, whatever the question type.
			if (String.IsNullOrEmpty(prefix))
			{
				// Return all because the form has no members beginging with prefix
				foreach (Common.DataCarriers.Common.DomainMember domainMember in formDomain.Members)
				{
					returnSet.add(domainMember.Ident);
				}
			}
			else
			{
				// The prefix is lowercased with the invariant culture before members are matched
				// in the respondent's language.
				prefix = prefix.ToLower(CultureInfo.InvariantCulture);

				switch (answerSpecifier)
				{
					case 1:
					case 16:
						Common.DataCarriers.Common.DomainMemberCollection filteredDomainMembers = formDomain.Members.Filter(prefix, currentLanguage, includeExclusiveOrOtherItemsInResultSet);
						// Extra idents are added back even when they do not match the prefix,
						// skipping idents that are unknown or already present, so members posted
						// in the request by SearchableMultiFilter stay in the result.
						if ((includeItems != null) && (includeItems.size() > 0))
						{
							foreach (string memberIdent in ((ArrayList)includeItems.members()))
							{
								Common.DataCarriers.Common.DomainMember item = formDomain.GetMemberByName(memberIdent);
								if ((item != null) && (!filteredDomainMembers.Contains(item)))
								{
									filteredDomainMembers.Add(item);
								}
							}
						}

						// The filtered collection is stored in the declarator manager's
						// member-collection cache under formId_maskId, for example "q5_3" for form
						// q5 with mask id 3.
						_kernel.DeclaratorStatementManager.setCachedMemberCollection(String.Format(CultureInfo.InvariantCulture, "{0}_{1}", formId, formDomain.Dir.MaskId), filteredDomainMembers);

						foreach (Common.DataCarriers.Common.DomainMember domainMember in filteredDomainMembers)
						{
							returnSet.add(domainMember.Ident);
						}
						break;

					default:
						throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("EXECUTOR_ILLEGAL_TYPE_PASSED_TO_FILTER"));
				}
			}

			return returnSet;
		}

		public Set SearchableMultiFilter(string formId, string prefix)
		{
			// Collects request field names that start with the element name from
			// GetSafeElementName and do not end with an underscore, and strips the
			// name-plus-underscore prefix. Example: name q7 and fields q7_12 and q7_ give the item
			// 12; a bare field q7 contains no "q7_" and is added unchanged.
			Set maskOwners = new Set();
			string safeQuestionName = _kernel.BufferManager.GetSafeElementName(formId);

			foreach (string fieldName in _kernel.RequestInfo.GetKeys())
			{
				if (fieldName.StartsWith(safeQuestionName) && !fieldName.EndsWith("_"))
				{
					maskOwners.add(fieldName.Replace(safeQuestionName + "_", ""));
				}
			}

			// These items are kept in the filtered result, and exclusive or other items are
			// included too.
			return Filter(formId, prefix, maskOwners, true);
		}

		private void SetPanelistCredit(int panelistId, string sectionId, int credit, string comment, string[] customFieldNames, string[] customFieldValues)
		{
			// Credits awarded in test mode are marked as test credits.
			bool isTest = _kernel.RequestInfo.IsTest;
			_kernel.PanelManager.SetPanelistCredit(panelistId, sectionId, credit, comment, isTest, customFieldNames, customFieldValues);
		}

		private static InterviewHistoryEntry FindInterviewerHistoryEntry(string questionId, InterviewHistoryCollection entries)
		{
			InterviewHistoryEntry historyEntry = null;

			// Walks the history from the end so the most recent entry for the question is
			// returned; with no match UserCodeException is thrown, and Redo lets it propagate.
			for (int ix = entries.Count - 1; ix >= 0; ix--)
			{
				InterviewHistoryEntry entry = entries[ix];
				if (entry.QuestionId == questionId)
				{
					historyEntry = entry;
					break;
				}
			}

			if (historyEntry == null)
			{
				throw new UserCodeException(String.Format("Error redoing question {0}. Question was not found", questionId));
			}
			return historyEntry;
		}

		public void TerminateLoop()
		{
			// Get running loop and jump after it
			_kernel.LoopContextManager.TerminateLoop();
		}

		private void CheckPropertyAccessibility(string propertyName)
		{
			// Access is allowed in the call-center channel, in the web channel when the survey
			// also offers call center, or in test mode; every other case throws the
			// access-violation text naming the property. Example: a web request on a web-only
			// survey in production throws, while the same request in test mode passes.
			if (_kernel.CurrentSurveyChannel != SurveyChannels.CallCenter &&
				 !(_kernel.CurrentSurveyChannel == SurveyChannels.Web &&
				   SurveyChannelsHelper.Contains(_kernel.AvailableSurveyChannels, SurveyChannels.CallCenter)) &&
				 !_kernel.RequestInfo.IsTest)
			{
				throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("EXECUTOR_PROPERTY_ACCESS_VIOLATION", propertyName));
			}
		}

		private void CheckPropertyAccessibility(SurveyChannels requiredChanell, string propertyName)
		{
			// Stricter form: the current channel must equal requiredChanell exactly, with test
			// mode as the only exception.
			if (_kernel.CurrentSurveyChannel != requiredChanell && !_kernel.RequestInfo.IsTest)
			{
				throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("EXECUTOR_PROPERTY_ACCESS_VIOLATION", propertyName));
			}
		}

		private void SetIsGetRespondentUrlCalledForInitialRequestRespondent()
		{
			// Only respondents implementing the initial-request interface record the flag; for
			// other respondent types this does nothing.
			var initialRequestRespondent = _kernel.Respondent as IInitialRequestRespondent;
			if (initialRequestRespondent != null)
			{
				initialRequestRespondent.IsGetRespondentUrlCalled = true;
			}
		}

		string IScriptSupport.GetRespondentUrl(string id, bool isCallblock, ArrayList loopQual, string userParameters)
		{
			// A kernel respondent id of -1 means no current respondent, so no URL is produced.
			if (_kernel.RespondentId == -1)
			{
				return null;
			}

			// The flag is recorded before the URL is built, so it stays set even if the link
			// service throws.
			SetIsGetRespondentUrlCalledForInitialRequestRespondent();

			var surveyExecutionMode = _kernel.RequestInfo.SurveyExecutionMode;
			if (surveyExecutionMode == LormeniaConstants.SurveyExecutionMode.CapiAssignment)
			{
				// Interviewer Assignment mode has similar url as Live mode. Instead of changing Interviewer Assignment for each place
				// where this method is used, just replacing Interviewer Assignment with Live
				surveyExecutionMode = LormeniaConstants.SurveyExecutionMode.Live;
			}

            // The link service builds the URL from survey info, target, loop qualifiers and user
            // parameters, the adjusted execution mode, and the respondent's id, sid and language.
            return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<ISurveyLinkService>()
				.GetRespondentUrlForExecutionMode(
				_kernel.SurveyInfo,
				id, isCallblock, loopQual, userParameters,
				surveyExecutionMode,
				_kernel.RequestInfo.ProjectId, _kernel.Respondent.RespondentId.Value,
                _kernel.Respondent.Sid, _kernel.Respondent.LanguageId, _kernel.RequestInfo);
		}

		void IScriptSupport.RedirectToRespondentUrl(string id, bool isCallblock, ArrayList loopQual, string userParameters)
		{
			if (_kernel.RespondentId == -1)
			{
				throw new UserCodeException("Unable to perform redirect because current respondent is not defined.");
			}

			// Web and call-center requests are redirected inside the engine: the target goes into
			// InternalRedirectInfo and Break stops the current run. Other channels get a full
			// respondent URL and a Redirect that keeps the interview state, since noExit is true.
			if (_kernel.CurrentSurveyChannel == SurveyChannels.Web ||
				_kernel.CurrentSurveyChannel == SurveyChannels.CallCenter)
			{
				SetIsGetRespondentUrlCalledForInitialRequestRespondent();

				// A new InternalRedirectInfo replaces any earlier one on each call and carries the
				// respondent id and sid.
				_kernel.InternalRedirectInfo = new InternalRedirectInfo
				{
					RespondentId = _kernel.RespondentId,
					Sid = _kernel.Respondent.Sid,
				};

				if (!String.IsNullOrEmpty(id))
				{
					// isCallblock decides whether the id becomes a call-block target or a question
					// goto; an empty id leaves both unset.
					if (isCallblock)
					{
						_kernel.InternalRedirectInfo.GoToCallBlock = id;
					}
					else
					{
						//append quals
						string gotoPrm = GetGotoString(id, loopQual);

						_kernel.InternalRedirectInfo.GoTo = gotoPrm;
					}
				}
				if (!String.IsNullOrEmpty(userParameters))
				{
					_kernel.InternalRedirectInfo.UserParameters = userParameters;
				}
				_kernel.Break = true;
			}
			else
			{
				string link = ((IScriptSupport)this).GetRespondentUrl(id, isCallblock, loopQual, userParameters);
				((IScriptSupport)this).Redirect(link, true);
			}
		}

		private static string GetGotoString(string id, ArrayList loopQual)
		{
			string gotoPrm = id;
			if (loopQual != null)
			{
				// Appends loop qualifiers comma-separated after the id: id q1 with qualifiers
				// ["2", "5"] becomes "q1,2,5"; a null list returns the id alone. Cast<string>
				// throws InvalidCastException if a qualifier is not a string.
				gotoPrm = loopQual.Cast<string>().Aggregate(gotoPrm, (current, loop) => current + "," + loop);
			}
			return gotoPrm;
		}

		string IScriptSupport.GetCatiRespondentUrl(string id, bool isCallblock, ArrayList loopQual, string userParameters)
		{
			if (_kernel.RespondentId == -1)
			{
				return null;
			}
			SetIsGetRespondentUrlCalledForInitialRequestRespondent();
			// Same as GetRespondentUrl except that the request's execution mode is passed
			// unchanged, with no CapiAssignment-to-Live substitution.
			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<ISurveyLinkService>().GetRespondentUrlForExecutionMode(
				_kernel.SurveyInfo,
				id, isCallblock, loopQual, userParameters,
				_kernel.RequestInfo.SurveyExecutionMode,
				_kernel.RequestInfo.ProjectId,
				_kernel.Respondent.RespondentId.Value,
				_kernel.Respondent.Sid, _kernel.Respondent.LanguageId, _kernel.RequestInfo);
		}

		bool IScriptSupport.DynamicQuestionsEnabled
		{
			get { return _kernel.RequestInfo.DynamicQuestionsEnabled; }
		}

		bool IScriptSupport.IsDynamicQuestionCallback
		{
			get { return _kernel.RequestInfo.IsDynamicQuestionCallback; }
		}

		bool IScriptSupport.IsInlineSurveyCallback
		{
			get { return _kernel.RequestInfo.IsInlineSurveyCallback; }
		}

		bool IScriptSupport.AdvancedWIFeaturesEnabled
		{
			get { return _kernel.RequestInfo.AdvancedWIFeaturesEnabled; }
		}

		string[] IScriptSupport.GetPanelVariables(string[] fieldNames)
		{
			string[] panelVariables = null;

			// For in-memory packages all checks are skipped and null is returned. Otherwise a
			// community panel, a panelist id and at least one field name are required.
			if (!_surveyPackageCacheEntry.IsInMemorySurveyPackage)
			{
				if (String.IsNullOrEmpty(_kernel.PanelManager.CommunityPanelId))
				{
					throw new PanelNotFoundException("GetPanelVariables failed because panel association was not specified");
				}

				if (String.IsNullOrEmpty(_kernel.Respondent.CommunityPanelistId))
				{
					throw new ArgumentException("GetPanelVariables failed because panelist is unknown");
				}

				if (fieldNames == null || fieldNames.Length == 0)
				{
					throw new ArgumentException("GetPanelVariables failed because fieldNames was empty");
				}

				if (_kernel.IsInRdgMode)
				{
					// RDG mode returns an array of nulls sized to fieldNames without calling the
					// panel service.
					panelVariables = new string[fieldNames.Length];
				}
				else
				{
					try
					{
						// The safety timer is paused for the remote call and resumed in finally,
						// so a failing call still resumes it. Int32.Parse throws if the panelist
						// id is not numeric.
						PauseSafetyTimer();
						panelVariables = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IPanelService>().GetPanelVariables(_kernel.PanelManager.CommunityPanelId, Int32.Parse(_kernel.Respondent.CommunityPanelistId), fieldNames);
					}
					finally
					{
						ResumeSafetyTimer();
					}
				}
			}

			return panelVariables;
		}

		void IScriptSupport.AddPanelSurveyHistory(string panelistId, string jobNumber)
		{
			// Does nothing for in-memory packages and in RDG mode; otherwise the history call is
			// wrapped in the same pause and resume of the safety timer.
			if (_surveyPackageCacheEntry.IsInMemorySurveyPackage || _kernel.IsInRdgMode)
			{
				return;
			}

			try
			{
				PauseSafetyTimer();
				_kernel.PanelManager.AddPanelSurveyHistory(panelistId, jobNumber);
			}
			finally
			{
				ResumeSafetyTimer();
			}
		}

		private void PauseSafetyTimer()
		{
			// Both timer helpers do nothing when the kernel has no current safety timer, so
			// callers need not check.
			if (_kernel.CurrentSafetyTimer != null)
			{
				_kernel.CurrentSafetyTimer.Pause();
			}
		}

		private void ResumeSafetyTimer()
		{
			if (_kernel.CurrentSafetyTimer != null)
			{
				_kernel.CurrentSafetyTimer.Resume();
			}
		}

		int IScriptSupport.UpdatePanelVariables(string[] fieldNames, string[] fieldValues)
		{
			// Returns -1 for in-memory packages, 0 in RDG mode and otherwise the affected row
			// count from the panel service. Names and values must both be non-empty and of equal
			// length, checked only for packages that are not in memory.
			int affectedRows = -1;

			if (!_surveyPackageCacheEntry.IsInMemorySurveyPackage)
			{
				if (String.IsNullOrEmpty(_kernel.PanelManager.CommunityPanelId))
				{
					throw new PanelNotFoundException("UpdatePanelVariables failed because panel association was not specified");
				}

				if (String.IsNullOrEmpty(_kernel.Respondent.CommunityPanelistId))
				{
					throw new ArgumentException("UpdatePanelVariables failed because panelist is unknown");
				}

				if (fieldNames == null || fieldNames.Length == 0 ||
					fieldValues == null || fieldValues.Length == 0)
				{
					throw new ArgumentException("UpdatePanelVariables failed because fieldNames or fieldValues was empty");
				}

				if (fieldNames.Length != fieldValues.Length)
				{
					throw new ArgumentException("UpdatePanelVariables failed because names and values have different length");
				}

				if (_kernel.IsInRdgMode)
				{
					affectedRows = 0;
				}
				else
				{
					try
					{
						PauseSafetyTimer();
						affectedRows = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IPanelService>().UpdatePanelVariables(_kernel.PanelManager.CommunityPanelId, Int32.Parse(_kernel.Respondent.CommunityPanelistId), fieldNames, fieldValues);
					}
					finally
					{
						ResumeSafetyTimer();
					}
				}
			}

			return affectedRows;
		}

		int IScriptSupport.UpdateSurveyHistoryPanelVariables(string[] fieldNames, string[] fieldValues)
		{
			// Uses the current respondent's panelist id and job number; an empty panelist id fails
			// in the checks of UpdateSurveyHistoryVariables.
			return ((IScriptSupport)this).UpdateSurveyHistoryVariables(_kernel.Respondent.CommunityPanelistId, _kernel.Respondent.JobNumber, fieldNames, fieldValues);
		}

		int IScriptSupport.UpdateSurveyHistoryVariables(string panelistIdString, string jobNumber, string[] fieldNames, string[] fieldValues)
		{
			// Follows UpdatePanelVariables, but the panelist id comes from the caller as a string,
			// is parsed with Int32.Parse, and the job number is passed through to the service.
			int affectedRows = -1;

			if (!_surveyPackageCacheEntry.IsInMemorySurveyPackage)
			{
				if (String.IsNullOrEmpty(_kernel.PanelManager.CommunityPanelId))
				{
					throw new PanelNotFoundException("UpdateSurveyHistoryVariables failed because panel association was not specified");
				}

				if (String.IsNullOrEmpty(panelistIdString))
				{
					throw new ArgumentException("UpdateSurveyHistoryVariables failed because panelist is unknown");
				}

				if (fieldNames == null || fieldNames.Length == 0 ||
					fieldValues == null || fieldValues.Length == 0)
				{
					throw new ArgumentException("UpdateSurveyHistoryVariables failed because fieldNames or fieldValues was empty");
				}

				if (fieldNames.Length != fieldValues.Length)
				{
					throw new ArgumentException("UpdateSurveyHistoryVariables failed because names and values have different length");
				}

				if (_kernel.IsInRdgMode)
				{
					affectedRows = 0;
				}
				else
				{
					try
					{
						PauseSafetyTimer();
						affectedRows = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IPanelService>().UpdateSurveyHistoryVariables(_kernel.PanelManager.CommunityPanelId, Int32.Parse(panelistIdString), jobNumber, fieldNames, fieldValues);
					}
					finally 
					{
						ResumeSafetyTimer();
					}
				}
			}

			return affectedRows;
		}

		void IScriptSupport.DeleteCurrentResponse()
		{
			// Does nothing for in-memory packages. The delete targets the test or production
			// database chosen from the test flag, and only production deletes are logged.
			if (_surveyPackageCacheEntry.IsInMemorySurveyPackage)
			{
				return;
			}

			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IPanelService>().DeleteCurrentResponse(
				_kernel.RequestInfo.ProjectId,
				DatabaseTypeHelper.GetDatabaseType(_kernel.RequestInfo.IsTest), _kernel.RespondentId.ToString(CultureInfo.InvariantCulture));
			if (!_kernel.RequestInfo.IsTest)
			{
				_kernel.LogDeleteCurrentResponseStatus();
			}
		}

		int IScriptSupport.CreatePanelist(string[] fieldNames, string[] fieldValues)
		{
			// Argument checks run first and apply in every mode, including in-memory packages,
			// which then return -1.
			if (fieldNames == null || fieldNames.Length < 1)
			{
				throw new UserCodeException("Parameter fieldNames is undefined or empty.");
			}

			if (fieldValues == null || fieldValues.Length < 1)
			{
				throw new UserCodeException("Parameter fieldValues is undefined or empty.");
			}

			if (fieldNames.Count() != fieldValues.Count())
			{
				throw new UserCodeException("fieldValues count doesn't match fieldNames count.");
			}

			int panelistId = -1;

			if (!_surveyPackageCacheEntry.IsInMemorySurveyPackage)
			{
				if (String.IsNullOrEmpty(_kernel.PanelManager.CommunityPanelId))
				{
					throw new PanelNotFoundException("CreatePanelist failed because panel association was not specified");
				}

				if (_kernel.IsInRdgMode)
				{
					// RDG mode uses the current respondent id as the panelist id without touching
					// the panel.
					panelistId = _kernel.RespondentId;
				}
				else
				{
					// A respondent already linked to a panelist is reused. TryParse leaves 0 on a
					// non-numeric id, so nothing is stored below; only unlinked respondents create
					// a new panelist.
					if (String.IsNullOrEmpty(RuntimeContextProvider.CurrentContext.Respondent.CommunityPanelistId))
					{
						try
						{
							PauseSafetyTimer();
							panelistId = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IPanelService>().AddPanelist(_kernel.PanelManager.CommunityPanelId, fieldNames, fieldValues);
						}
						finally
						{
							ResumeSafetyTimer();
						}
					}
					else
					{
						Int32.TryParse(RuntimeContextProvider.CurrentContext.Respondent.CommunityPanelistId, out panelistId);
					}
				}
			}

			// Only positive ids are written to the PanelistId respondent value; -1 for in-memory
			// packages and 0 from a failed parse leave it untouched.
			if (panelistId > 0)
			{
				_kernel.SetRespondentValue("PanelistId", panelistId.ToString(CultureInfo.InvariantCulture));
			}

			return panelistId;
		}

		void IScriptSupport.RedirectToExternalSurvey(string queryString)
		{
			// Acts only on a forward move. The link must be non-empty and the sample-only state
			// Allowed; then the kernel redirects and stops, and a cookie records the current state
			// object and the next sequence number.
			if (!_kernel.Forward)
			{
				return;
			}

			string link = _kernel.PanelManager.GetExternalSurveyLink(queryString);
			if (!String.IsNullOrEmpty(link))
			{
				if (_kernel.PanelManager.SampleOnlyState == SampleOnlyStateType.Allowed)
				{
					_kernel.Redirect = link;
					_kernel.Break = true;
					_kernel.PanelManager.SetCookieForExternalSurvey(_stateMachine.States[_kernel.State.Value], _kernel.NextSequenceNumber);
				}
			}
		}

		int IScriptSupport.CreateAMCaseForHub(string name, int hubId, string workflowName, string ptt1, string ptt2)
		{
			// Hub ids below 1 are rejected. The response id and project id, an empty string when
			// the kernel has none, are passed as text together with the fixed arguments 4 and 1.
			if(hubId < 1)
				throw new UserCodeException("action management hubId not specified.");

			var responseId = Convert.ToString(_kernel.ResponseSet.ResponseId);
			var projectId = _kernel.CurrentProjectId == null ? "" : Convert.ToString(_kernel.CurrentProjectId);

			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IActionManagementService>().CreateAMCaseForHub(name, hubId, workflowName, 4, 1, projectId, responseId, ptt1, ptt2);
		}

		int IScriptSupport.CreateAMCaseForProgram(string name, int programId, string workflowName, string ptt1, string ptt2)
		{
			// Same flow as CreateAMCaseForHub, keyed by program id.
			if (programId < 1)
				throw new UserCodeException("action management programId not specified.");

			var responseId = Convert.ToString(_kernel.ResponseSet.ResponseId);
			var projectId = _kernel.CurrentProjectId == null ? "" : Convert.ToString(_kernel.CurrentProjectId);

			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IActionManagementService>().CreateAMCaseForProgram(name, programId, workflowName, 4, 1, projectId, responseId, ptt1, ptt2);
		}

		bool IScriptSupport.AssignAMCaseRole(int caseId, string programRoleName, string username, int portalId)
		{
			// Case ids below 1 are rejected before the service call; the result is the service's
			// own flag.
			if (caseId < 1)
				throw new UserCodeException("action management caseId not specified.");

			var responseId = Convert.ToString(_kernel.ResponseSet.ResponseId);
			var projectId = _kernel.CurrentProjectId == null ? "" : Convert.ToString(_kernel.CurrentProjectId);

			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IActionManagementService>().AssignAMCaseRole(caseId, programRoleName, username, portalId, projectId, responseId);
		}

		bool IScriptSupport.AddAMCaseDataFieldValue(int caseId, string dataFieldLabel, string dataFieldValue)
		{
			if (caseId < 1)
				throw new UserCodeException("action management caseId not specified.");

			var responseId = Convert.ToString(_kernel.ResponseSet.ResponseId);
			var projectId = _kernel.CurrentProjectId == null ? "" : Convert.ToString(_kernel.CurrentProjectId);

			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IActionManagementService>().AddAMCaseDataFieldValue(caseId, dataFieldLabel, dataFieldValue, projectId, responseId);
		}

		string IScriptSupport.GetAvailableSurvey(ArrayList variables, ArrayList projectsListToIncludeOrExclude, bool include)
		{
			// Only the web channel is supported; every other channel throws UserCodeException.
			if (_kernel.CurrentSurveyChannel != SurveyChannels.Web)
			{
				throw new UserCodeException("The channel is not supported.");
			}
			var variablesAndValues = GetValuesForVariables(variables);
			// Variables whose form cannot be found are dropped by GetValuesForVariables, so only
			// found forms with a null value are reported. Example: for [a, b] where a has no value
			// the message names a, while an unknown b is left out.
			var unassignedVariables = variablesAndValues.Where(x => x.Value == null).Select(x => x.Key).ToArray();
			if (unassignedVariables.Any())
			{
				throw new UserCodeException(string.Format("The variable(s) {0} do not have value(s).", string.Join(",", unassignedVariables)));
			}

			// A null list stays null; a list holding a non-string item makes
			// ToArray(typeof(string)) throw InvalidCastException.
			var projectList = (projectsListToIncludeOrExclude != null) ? (string[])projectsListToIncludeOrExclude.ToArray(typeof(string)) : null;

			var routerService = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<ISurveyRouterService>();
			// The router lookup uses the respondent's username value, and include is passed
			// through unchanged.
			return routerService.GetAvailableSurvey(_kernel.RequestInfo.ProjectId, _kernel.Respondent.GetRespondentValue("username"), projectList, include, variablesAndValues);
		}

		string IScriptSupport.GetAvailableSurvey(ArrayList variables)
		{
			// The one-argument overload passes a null project list with include false.
			return ((IScriptSupport)this).GetAvailableSurvey(variables, null, false);
		}

		void IScriptSupport.RedirectToRouterSurvey(string projectId, string userId, Int32? language, ArrayList variables)
		{
			if (_kernel.CurrentSurveyChannel != SurveyChannels.Web)
			{
				throw new UserCodeException("The channel is not supported.");
			}

			if (String.IsNullOrEmpty(projectId))
			{
				throw new UserCodeException("projectId is null or empty.");
			}

			if (String.IsNullOrEmpty(userId))
			{
				throw new UserCodeException("userId is null or empty.");
			}

			if (variables == null)
			{
				throw new UserCodeException("variables is null.");
			}

			var routerService = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<ISurveyRouterService>();
			// Access to the target project is checked against the current project before any
			// variable values are read.
			new SurveyRouterValidator(routerService).ValidateSurveyAccess(_kernel.CurrentProjectId, projectId);

			var variablesAndValues = GetValuesForVariables(variables);

			// The query carries the user id, the variable values and the optional language and is
			// built with the respondent's company key.
			string query = new ExternalRespondentQueryProvider(_kernel.RuntimeContext.Respondent.CompanyAesKey).GetQuery(userId, variablesAndValues, language);
			string url = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<ISurveyLinkService>()
					.GetBaseUrl(projectId) + "?" + query;

			// The target URL is stored among the response control values before the redirect-count
			// parameter is appended, so the stored URL lacks that counter.
			_kernel.ResponseSet.SetControlValue(Tortebex.Framework.DataService.RDataAccess.ColumnDefinitions.response_control.surveyRouterTargetUrl.Name, url);
			// The counter comes from the request's redirect count and the configured maximum chain
			// length and is joined with &, after the ? added above. Redirect with noExit false
			// also sets the state to EXIT.
			url = string.Format("{0}&{1}", url, SurveyRouterRedirectCountParameterBuilder.GetQueryParameter(_kernel.RequestInfo.RedirectCount, LormeniaCfgSettings.SurveyRouterMaxChainLength));
			((IScriptSupport)this).Redirect(url, false);
		}

		private Dictionary<string, string> GetValuesForVariables(IEnumerable variables)
		{
			var result = new Dictionary<string, string>();
			// Open forms contribute their text via toString and others their value(); a name
			// listed twice makes Dictionary.Add throw ArgumentException.
			foreach (string variableName in variables)
			{
				var form = _kernel.RuntimeContext.GetForm(variableName);
				if (form != null)
				{
					result.Add(variableName, form.OPEN ? form.toString() : form.value());
				}
			}
			return result;
		}

		Int32 IScriptSupport.GetExternalSurveyState()
		{
			return (Int32)_kernel.PanelManager.SampleOnlyState;
		}

		string IScriptSupport.CurrentRespondentSecurityId
		{
			get { return _kernel.Respondent.Sid; }
		}

		bool IScriptSupport.HasRangeError
		{
			get { return RangeError() != 0; }
		}

		bool IScriptSupport.HasRankError
		{
			get { return RankError() != 0; }
		}

		void IScriptSupport.Redirect(string url, bool noExit)
		{
			// Loop detection for RDG mode. I.e. RDG does not follow redirects so we need to detect possible infinite loops here
			if (_kernel.CurrentSurveyChannel == SurveyChannels.Generator && _kernel.State.HasValue && noExit)
			{
				// Only URLs containing __qid= are tracked, keyed by state number joined to the
				// URL, so state 12 with url u gives "12u". The first visit stores 0 and each
				// repeat adds 1, so the 101st identical redirect from one state reaches 100 and
				// throws.
				if (url.Contains(string.Format("{0}=", "__qid")))
				{
					var redirectId = _kernel.State.Value.ToString() + url;

					if (RdgLoopDetectionForRedirect.ContainsKey(redirectId))
					{
						var counter = RdgLoopDetectionForRedirect[redirectId] + 1;
						if (counter >= 100)
						{
							throw new UserCodeException(string.Format("Possible infinite loop detected while redirecting to url \"{0}\"", url));
						}
						RdgLoopDetectionForRedirect[redirectId] = counter;
					}
					else
					{
						RdgLoopDetectionForRedirect[redirectId] = 0;
					}
				}
			}

			// Every call stores the URL and sets Break; only noExit false also moves the kernel
			// state to EXIT.
			_kernel.Redirect = url;
			_kernel.Break = true;

			if (!noExit)
			{
				_kernel.State = States.EXIT;
			}
		}

		private static Dictionary<string, int> RdgLoopDetectionForRedirect
		{
			get
			{
				// Lazy per-thread creation: the first access on each thread allocates that
				// thread's map.
				if (_rdgLoopDetectionForRedirect == null)
				{
					_rdgLoopDetectionForRedirect = new Dictionary<string, int>();
				}
				return _rdgLoopDetectionForRedirect;
			}
		}

		private static Dictionary<int, int> RdgLoopDetectionForRedo
		{
			get
			{
				if (_rdgLoopDetectionForRedo == null)
				{
					_rdgLoopDetectionForRedo = new Dictionary<int, int>();
				}
				return _rdgLoopDetectionForRedo;
			}
		}

		void IScriptSupport.Redo(string questionId)
		{
			// Redo needs fast-forward support and throws without it; on a backward move it returns
			// without doing anything.
			if (!_kernel.IsFastForwardSupported)
			{
				throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("REDO_NOT_SUPPORTED"));
			}

			if (!_kernel.Forward)
			{
				return;
			}
			// RDG loop guard keyed by state alone: the first redo from a state stores 0, later
			// ones count up, and the 101st from the same state throws.
			if (_kernel.CurrentSurveyChannel == SurveyChannels.Generator && _kernel.State.HasValue)
			{
				if (RdgLoopDetectionForRedo.ContainsKey(_kernel.State.Value))
				{
					var counter = RdgLoopDetectionForRedo[_kernel.State.Value] + 1;
					if (counter >= 100)
					{
						throw new UserCodeException("Possible infinite loop detected while redoing question " + questionId);
					}
					RdgLoopDetectionForRedo[_kernel.State.Value] = counter;
				}
				else
				{
					RdgLoopDetectionForRedo[_kernel.State.Value] = 0;
				}
			}

			// Only unique history entries with valid back-to points are read, from the test or
			// production database per the test flag; an empty history makes the redo do nothing.
			var entries = _kernel.GetInterviewerHistoryManagerIfEnabled().GetInterviewHistoryWithValidBackTo(_kernel.CurrentProjectId, DatabaseTypeHelper.GetDatabaseType(_kernel.RequestInfo.IsTest), _kernel.ResponseSet.ResponseId, InterviewHistoryEntryType.UniqueOnly);
			if (entries == null || entries.Count == 0) return;

			InterviewHistoryEntry historyEntry = FindInterviewerHistoryEntry(questionId, entries);
			// The question id maps to a statement that must be a visual statement, which maps to a
			// state number in the package; either lookup failing throws SurveyEngineException.
			var historyVisual = _surveyPackageCacheEntry.SurveyPackage.QuestionStmtMap[historyEntry.QuestionId] as IVisualStmt;
			if (historyVisual == null)
			{
				throw new SurveyEngineException(String.Format("Could not find the visual statement for question {0}", historyEntry.QuestionId));
			}

			int? state = _surveyPackageCacheEntry.SurveyPackage.StatementStateMap[historyVisual] as int?;
			if (!state.HasValue)
			{
				throw new SurveyEngineException(String.Format("Could not find the state for the for question {0}", historyEntry.QuestionId));
			}

			// Restore current loop index and restore callBlockState
			_kernel.LoopContextManager.RestoreLoopContextFromForm(historyEntry.LoopContext);
			_kernel.CallBlockState.Reset(historyEntry.CallBlockState);

			// The jump must follow the restores, and Skipping and QuestionToRedo are set only
			// after the target state is found, so a failed lookup above leaves them untouched.
			_kernel.JumpToState(_stateMachine.States[state.Value]);
			_kernel.Skipping = true;

			// trig for visual statement processed in fast forward
			RuntimeContextProvider.CurrentContext.QuestionToRedo = historyEntry.QuestionId;
		}

		public IExprObj GetForm(string ident, ArrayList loopQualifyer)
		{
			// Will call GetResponse, if necessary
			return RuntimeContextProvider.CurrentContext.GetForm(ident, loopQualifyer);
		}

		public IExprObj GetForm(string ident)
		{
			return RuntimeContextProvider.CurrentContext.GetForm(ident);
		}

		public Boolean FormExists(string ident)
		{
			return RuntimeContextProvider.CurrentContext.FormExists(ident);
		}

		void IScriptSupport.StartCatiAudioPlayback(string filename, bool autoplay)
		{
			// Only stores the file name and autoplay flag in the request context; nothing is
			// played here.
			RuntimeContextProvider.CurrentContext.CatiSoundFile = filename;
			RuntimeContextProvider.CurrentContext.CatiAutoStartPlaying = autoplay;
		}

		bool IScriptSupport.HasExclusivityError
		{
			get { return ExclusivityError() != 0; }
		}

		bool IScriptSupport.HasQuestionErrors
		{
			get { return QuestionErrors() != 0; }
		}

		string IScriptSupport.CurrentFormId
		{
			get
			{
				// An override in the runtime context takes precedence over the kernel's form id;
				// an empty override counts as unset.
				if (!String.IsNullOrEmpty(_kernel.RuntimeContext.CurrentQuestionIdOverride))
					return _kernel.RuntimeContext.CurrentQuestionIdOverride;
				
				return _kernel.CurrentFormId;
			}
		}

		string[] IScriptSupport.CurrentLoops
		{
			// Loop ids of the active loop context in the order the context yields them; Cast
			// throws if an entry is not a LoopStmt.
			get { return _kernel.LoopContext.Cast<LoopStmt>().Select(x => x.LoopId).ToArray(); }
		}

		bool IScriptSupport.HasNotSelectedError
		{
			get { return NotSelectedError() != 0; }
		}

		DateTime IScriptSupport.SetInterviewStart()
		{
			// Uses local time from DateTime.Now; the other overload takes any start the caller
			// gives.
			return _kernel.SetInterviewStart(DateTime.Now);
		}

		DateTime IScriptSupport.SetInterviewStart(DateTime startDate)
		{
			return _kernel.SetInterviewStart(startDate);
		}

		bool IScriptSupport.HasScaleError
		{
			get { return ScaleError() != 0; }
		}

		bool IScriptSupport.HasPasswordError
		{
			get { return PasswordError() != 0; }
		}

		bool IScriptSupport.HasMissingRequiredError
		{
			get { return MissingRequiredError() != 0; }
		}

		bool IScriptSupport.HasNumericError
		{
			get { return NumericError() != 0; }
		}

		bool IScriptSupport.HasXssSafeError
		{
			get { return XssSafeError() != 0; }
		}

		bool IScriptSupport.HasMultiItemsSelectedError
		{
			get { return MultiItemsSelectedError() != 0; }
		}

		bool IScriptSupport.HasDateError
		{
			get { return DateError() != 0; }
		}

		string IScriptSupport.CurrentProjectId
		{
			get { return _kernel.CurrentProjectId; }
		}

		bool IScriptSupport.HasSizeError
		{
			get { return SizeError() != 0; }
		}

		bool IScriptSupport.QuotaFull(string quotaName)
		{
			return _kernel.QuotaProvider.IsQuotaFull(quotaName);
		}

		int IScriptSupport.QuotaCount(string quotaName)
		{
			return _kernel.QuotaProvider.QuotaCount(quotaName);
		}

		int IScriptSupport.ChartCount(string chartName)
		{
			// Counts in three steps. If any limit has exactly one quota field, the counters of all
			// such limits are summed. Otherwise the first limit with no field value "1" gives its
			// counter, and failing that all counters are summed. Example: {A=1,B=0}:5 and
			// {A=0,B=0}:7 have no single-field limit and the second has no "1", so the result is
			// 7.
			int tmpQuotaCount = 0;
			List<Common.DataCarriers.Common.QuotaLimit> quotaLimits = new List<Common.DataCarriers.Common.QuotaLimit>(_kernel.QuotaProvider.GetChartQuotaDefinition(chartName).QuotaLimits);
			List<Common.DataCarriers.Common.QuotaLimit> rollingTotal = quotaLimits.FindAll(delegate(Common.DataCarriers.Common.QuotaLimit ql) { return ql.QuotaFields.Length == 1;});
			if (rollingTotal.Count > 0)
			{
				int rollingCounter = 0;

				rollingTotal.ForEach(delegate(Common.DataCarriers.Common.QuotaLimit ql)
				{
					rollingCounter += ql.Counter;
				});
				return rollingCounter;
			}
			// Single and cross quotas...
			Common.DataCarriers.Common.QuotaLimit found = quotaLimits.Find(delegate(Common.DataCarriers.Common.QuotaLimit ql)
				{
					List<Common.DataCarriers.Common.QuotaField> listOfQuotaFields = new List<Common.DataCarriers.Common.QuotaField>(ql.QuotaFields);
					// The field value is compared with the string "1" as exact text.
					Common.DataCarriers.Common.QuotaField found1 = listOfQuotaFields.Find(delegate(Common.DataCarriers.Common.QuotaField qf) { return qf.Value == "1"; });
					return found1 == null;
				});
			if (found != null)
			{
				return found.Counter;
			}
			quotaLimits.ForEach(delegate(Common.DataCarriers.Common.QuotaLimit ql)
				{
					tmpQuotaCount += ql.Counter;
				});
			return tmpQuotaCount;
		}

		int IScriptSupport.QuotaTarget(string quotaName)
		{
			return _kernel.QuotaProvider.QuotaTarget(quotaName);
		}

		int IScriptSupport.CurrentState
		{
			// State.Value throws InvalidOperationException when the kernel has no state.
			get { return _kernel.State.Value; /* SS only gets call when State has value*/ }
		}

		DateTime? IScriptSupport.InterviewEnd
		{
			get { return _kernel.InterviewEnd; }
		}

		bool IScriptSupport.IsUsernameTaken(string username)
		{
			return _kernel.Panel.IsUsernameTaken(username, _kernel.Respondent.RespondentId);
		}

		string IScriptSupport.GetRespondentValue(string ident)
		{
			return _kernel.Respondent.GetRespondentValue(ident);
		}

		bool IScriptSupport.HasPrecisionError
		{
			get { return PrecisionError() != 0; }
		}

		DateTime IScriptSupport.SetInterviewEnd()
		{
			return _kernel.StopInterview();
		}

		void IScriptSupport.AddRespondentToCati(int its)
		{
			// Skipped when the survey offers no call center, when already in call center, when the
			// respondent has no id, or in test mode; otherwise the respondent is handed to the
			// kernel with the given its value.
			if (!SurveyChannelsHelper.Contains(_kernel.AvailableSurveyChannels, SurveyChannels.CallCenter) || _kernel.CurrentSurveyChannel == SurveyChannels.CallCenter ||
				!_kernel.Respondent.RespondentId.HasValue || _kernel.RequestInfo.IsTest)
			{
				return;
			}

			_kernel.AddRespondentToCati(its);
		}

		string[] IScriptSupport.GetLeastFilledQuotaCodes(string quotaName, int cellsCount, params string[] maskCode)
		{
			// Test mode returns an empty array without asking the quota provider; otherwise
			// maskCode goes through as the params array.
			if (_kernel.RequestInfo.IsTest)
			{
				return new string[0];
			}

			return _kernel.QuotaProvider.GetLeastFilledQuotaCodes(quotaName, cellsCount, maskCode).ToArray();
		}

		int IScriptSupport.CurrentRespondentLanguage
		{
			get { return _kernel.Respondent.LanguageId; }
		}

		int IScriptSupport.CurrentRespondentId
		{
			get { return _kernel.RespondentId; }
		}

		void IScriptSupport.SetRespondentValue(string ident, string value)
		{
			_kernel.SetRespondentValue(ident, value);
		}

		bool IScriptSupport.UseAccessibleRendering
		{
			// Read from the current form info, while SetAccessibleMode below changes the kernel's
			// accessible state instead.
			get { return FormInfoProvider.CurrentFormInfo.UseAccessibleRendering; }
		}

		void IScriptSupport.SetAccessibleMode(bool state)
		{
			_kernel.SetAccessibleState(state);
		}

		DateTime? IScriptSupport.InterviewStart
		{
			get { return _kernel.InterviewStart; }
		}

		bool IScriptSupport.HasNotSpecifiedError
		{
			get { return NotSpecifiedError() != 0; }
		}

		bool IScriptSupport.IsEmailTaken(string email)
		{
			// Without a community panel the kernel's panel checks by respondent id; with one, the
			// panel manager checks within that panel using the panelist id.
			if (String.IsNullOrEmpty(_kernel.PanelManager.CommunityPanelId))
			{
				return _kernel.Panel.IsEmailTaken(email, _kernel.Respondent.RespondentId);
			}

			return _kernel.PanelManager.IsEmailTaken(email, _kernel.PanelManager.CommunityPanelId, _kernel.Respondent.CommunityPanelistId);
		}

		bool IScriptSupport.IsUniqueIdTaken(string uniqueId)
		{
			// Goes to the panel manager even when no community panel id is set.
			return _kernel.PanelManager.IsUniqueIdTaken(uniqueId, _kernel.PanelManager.CommunityPanelId);
		}

		bool IScriptSupport.IsFieldValueTaken(string fieldName, string value)
		{
			// Same routing as IsEmailTaken.
			if (String.IsNullOrEmpty(_kernel.PanelManager.CommunityPanelId))
			{
				return _kernel.Panel.IsFieldValueTaken(fieldName, value, _kernel.Respondent.RespondentId);
			}

			return _kernel.PanelManager.IsFieldValueTaken(fieldName, value, _kernel.PanelManager.CommunityPanelId, _kernel.Respondent.CommunityPanelistId);
		}

		bool IScriptSupport.IsForward
		{
			get { return _kernel.Forward; }
		}

		IExprObj IScriptSupport.GetNthAnswer(string ident, int position)
		{
			return GetNthAnswer(ident, position);
		}

		IExprObj IScriptSupport.GetFirstAnswer(string ident)
		{
			// The first answer is position 1, matching the 1-based positions stored in category
			// responses.
			return GetNthAnswer(ident, 1);
		}

		SurveyArrayList IScriptSupport.GetAnswerOrder(string ident)
		{
			return GetAnswerOrder(ident);
		}

		Set IScriptSupport.GetFormPrecodes(string ident)
		{
			return GetFormPrecodes(ident, false);
		}

		string IScriptSupport.Status
		{
			get { return _kernel.Status; }
			set { _kernel.Status = value; }
		}

		int? IScriptSupport.Its
		{
			get { return _kernel.Its; }
			set { _kernel.Its = value; }
		}

		bool IScriptSupport.IsInRdgMode
		{
			get { return _kernel.IsInRdgMode; }
		}

		bool IScriptSupport.IsInProductionMode
		{
			// Production mode is the negation of the test flag.
			get { return !_kernel.RequestInfo.IsTest; }
		}

		Set IScriptSupport.Filter(string formId, string prefix)
		{
			return Filter(formId, prefix);
		}

		void IScriptSupport.RaiseUserError(int errorType)
		{
			// Uses the validation manager given to the constructor, while the message methods
			// below use the kernel's validation manager for the current form and question.
			_validationManager.RaiseUserError(errorType);
		}

		void IScriptSupport.ClearErrorMessage()
		{
			_kernel.ErrorManager.ClearErrorMessage();
		}

		void IScriptSupport.SetErrorMessage(int languageId, string message)
		{
			// Form-level messages attach to the current form; the Question variants below target
			// the current question.
			_kernel.ErrorManager.SetErrorMessage(languageId, message, _kernel.ValidationManager.CurrentForm);
		}

		void IScriptSupport.AppendErrorMessage(int languageId, string message)
		{
			_kernel.ErrorManager.AppendErrorMessage(languageId, message, _kernel.ValidationManager.CurrentForm);
		}

		void IScriptSupport.ClearQuestionErrorMessage()
		{
			_kernel.ErrorManager.ClearQuestionErrorMessage(_kernel.ValidationManager.CurrentQuestion);
		}

		void IScriptSupport.SetQuestionErrorMessage(int languageId, string message)
		{
			_kernel.ErrorManager.SetQuestionErrorMessage(_kernel.ValidationManager.CurrentQuestion, _kernel.ValidationManager.CurrentForm, languageId, message);
		}

		void IScriptSupport.AppendQuestionErrorMessage(int languageId, string message)
		{
			_kernel.ErrorManager.AppendQuestionErrorMessage(_kernel.ValidationManager.CurrentQuestion, _kernel.ValidationManager.CurrentForm, languageId, message);
		}

		string IScriptSupport.ErrorTemplate(string templateSpecification)
		{
			return _kernel.ErrorManager.ErrorTemplate(_kernel.ValidationManager.CurrentQuestion, templateSpecification);
		}

		void IScriptSupport.SetPanelistCredit(int credit, string sectionId, string comment)
		{
			// Credits with panelist id -1; the argument order differs from the other overloads,
			// with credit first.
			SetPanelistCredit(-1, sectionId, credit, comment, null, null);
		}

		void IScriptSupport.SetPanelistCredit(int panelistId, string sectionId, int credit, string comment)
		{
			SetPanelistCredit(panelistId, sectionId, credit, comment, null, null);
		}

		void IScriptSupport.SetPanelistCredit(int panelistId, string sectionId, int credit, string comment, string[] fieldNames, string[] fieldValues)
		{
			SetPanelistCredit(panelistId, sectionId, credit, comment, fieldNames, fieldValues);
		}

		PanelistCredit[] IScriptSupport.GetPanelistCredits(int topN)
		{
			// Overloads fill gaps with defaults: MinValue to MaxValue for an open date range and
			// -1 for no start position or no limit, with descending order for the topN forms and
			// ascending order for the date-range forms.
			return GetPanelistCredits(topN, DateTime.MinValue, DateTime.MaxValue, -1, false, null);
		}

		PanelistCredit[] IScriptSupport.GetPanelistCredits(int topN, string[] fieldNames)
		{
			return GetPanelistCredits(topN, DateTime.MinValue, DateTime.MaxValue, -1, false, fieldNames);
		}

		PanelistCredit[] IScriptSupport.GetPanelistCredits(DateTime fromDate, DateTime toDate)
		{
			return GetPanelistCredits(-1, fromDate, toDate, -1, true, null);
		}

		PanelistCredit[] IScriptSupport.GetPanelistCredits(DateTime fromDate, DateTime toDate, string[] fieldNames)
		{
			return GetPanelistCredits(-1, fromDate, toDate, -1, true, fieldNames);
		}

		PanelistCredit[] IScriptSupport.GetPanelistCredits(int topN, DateTime fromDate, DateTime toDate, int startPosition, bool orderAscending)
		{
			return GetPanelistCredits(topN, fromDate, toDate, startPosition, orderAscending, null);
		}

		PanelistCredit[] IScriptSupport.GetPanelistCredits(int topN, DateTime fromDate, DateTime toDate, int startPosition, bool orderAscending, string[] fieldNames)
		{
			return GetPanelistCredits(topN, fromDate, toDate, startPosition, orderAscending, fieldNames);
		}

		private PanelistCredit[] GetPanelistCredits(int topN, DateTime fromDate, DateTime toDate, int startPosition, bool orderAscending, string[] fieldNames)
		{
			return _kernel.PanelManager.GetPanelistCredits(topN, fromDate, toDate, startPosition, orderAscending, fieldNames);
		}

		int IScriptSupport.GetPanelistCreditBalance()
		{
			// The balance over all dates uses the full DateTime range.
			return _kernel.PanelManager.GetPanelistCreditBalance(DateTime.MinValue, DateTime.MaxValue);
		}

		int IScriptSupport.GetPanelistCreditBalance(DateTime fromDate, DateTime toDate)
		{
			return _kernel.PanelManager.GetPanelistCreditBalance(fromDate, toDate);
		}

		public SurveyChannels SurveyChannel
		{
			get
			{
				// Returns the channel override rather than CurrentSurveyChannel; SendMail passes
				// this value to the mail service.
				return _kernel.CurrentSurveyChannelOverride;
			}
		}

		SurveyPageContentType IScriptSupport.SurveyPageContentType
		{
			get
			{
				return _kernel.RequestInfo.SurveyPageContentType;
			}
		}

		public void SendMail(string from, string to, string subject, string bodyText, string cc, string bcc, int mailFormat, int bodyFormat, int codepage, string bodyHtml, string displayName = null, string replyTo = null, string replyToDisplayName = null)
		{
			// The codepage encoding applies to subject and text body only; the HTML view below is
			// always UTF-8.
			Encoding encoding = GetEncoding(codepage);
			// MailAddress throws FormatException for a malformed sender, and the message is fully
			// built even in modes where it is never sent.
			MailMessage message = new MailMessage
									{
										From = new MailAddress(from, displayName),
										Subject = subject,
										Body = bodyText,
										BodyEncoding = encoding,
										SubjectEncoding = encoding,
										Priority = MailPriority.Normal
									};

            if (!string.IsNullOrEmpty(replyTo))
            {
                message.ReplyToList.Add(new MailAddress(replyTo, replyToDisplayName));
            }

			// Recipients are split on commas and semicolons and each piece becomes a MailAddress,
			// so one malformed address aborts the send with FormatException.
			foreach (MailAddress address in GetMailAddressesFromString(to))
			{
				message.To.Add(address);
			}
			if (!String.IsNullOrEmpty(cc))
			{
				foreach (MailAddress address in GetMailAddressesFromString(cc))
				{
					message.CC.Add(address);
				}
			}

			if (!String.IsNullOrEmpty(bcc))
			{
				foreach (MailAddress address in GetMailAddressesFromString(bcc))
				{
					message.Bcc.Add(address);
				}
			}

			// HTML and multipart HTML add a quoted-printable HTML alternate view next to the text
			// body.
			if (bodyFormat == (int)Common.DataTypes.OpenEndMailBodyFormat.Html ||
				bodyFormat == (int)Common.DataTypes.OpenEndMailBodyFormat.MultipartHtml)
			{
				AlternateView view = AlternateView.CreateAlternateViewFromString(bodyHtml, Encoding.UTF8, "text/html");
				view.TransferEncoding = System.Net.Mime.TransferEncoding.QuotedPrintable;
				message.AlternateViews.Add(view);
			}
			else
			{
				// The PlainText format, and any format outside the three named ones, leaves the
				// body as non-HTML.
				message.IsBodyHtml = false;
			}

			// RDG, fast-forward and review runs stop here after the message is built, so bad
			// addresses still throw but nothing is sent.
			if (_kernel.IsInRdgMode || _kernel.RequestInfo.IsFastForward || _kernel.RequestInfo.IsInReviewingMode)
			{
				return;
			}
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IEmailService>().SendMailMessage(_kernel.RequestInfo.ProjectId, _kernel.SurveyInfo.CompanyId, message, bodyFormat, bodyHtml, SurveyChannel);
		}

        internal static IEnumerable<MailAddress> GetMailAddressesFromString(string addresses)
		{
			return SplitMailAddresses(addresses).Select(address => new MailAddress(address));
		}

		private static String[] SplitMailAddresses(string addresses)
		{
			// Empty pieces are removed, so "p;;q,r" gives [p, q, r].
			return addresses.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
		}

        internal static Encoding GetEncoding(int codepage)
		{
			// Negative codepages mean UTF-8; zero and the positive values other than the two
			// mapped below go to Encoding.GetEncoding, which throws for an unsupported codepage.
			if (codepage < 0)
			{
				return Encoding.UTF8;
			}

			// workaround for .NET 4 behavior change
			if (codepage == 50220 || // ISO2022JP
				codepage == 932)     // ShiftJis
			{
				return Encoding.UTF8;
			}

			return Encoding.GetEncoding(codepage);
		}

		void IScriptSupport.SendPdfMail(string html, string emailSender, string emailRecipient, string emailCC, string emailBcc, string emailBody, string emailSubject, string outputFileName, int companyId)
		{
			// Same skip rule as SendMail. Subject and output file name default to empty strings,
			// CC and Bcc are split into arrays only when non-empty, and the company id comes from
			// the caller, not from the survey info.
			if (_kernel.IsInRdgMode || _kernel.RequestInfo.IsFastForward || _kernel.RequestInfo.IsInReviewingMode)
			{
				return;
			}

			Email email = new Email
							  {
								  ProjectId = _kernel.RequestInfo.ProjectId,
								  BodyHtml = html,
								  EmailSender = emailSender,
								  EmailRecipient = emailRecipient,
								  Body = emailBody,
								  Subject = emailSubject ?? "",
								  OutputFileName = outputFileName ?? ""
							  };
			// NOTE: do not send 'CC' and 'Bcc' explicitly as all other data. Store it to reuse later
			if (!String.IsNullOrEmpty(emailCC))
			{
				email.CC = SplitMailAddresses(emailCC);
			}
			if (!String.IsNullOrEmpty(emailBcc))
			{
				email.Bcc = SplitMailAddresses(emailBcc);
			}
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IPdfService>().StartGeneratePdfTask(companyId, email);
		}

		public NameValueCollection RequestForm
		{
			get { return _kernel.RequestInfo.RequestForm; }
		}

		string IScriptSupport.GetCommunityPortalReturnUrl()
		{
			return _kernel.Respondent.GetFormattedPanelPageReturnUrl();
		}

		bool IScriptSupport.IsFromCommunityPortal
		{
			get
			{
				return _kernel.Respondent.PanelPageReturnUrl != null;
			}
		}

		global::Lormenia.Extensibility.Framework.IScriptingExtensionPoint IScriptSupport.Extension(string extensionScriptingName)
		{
			// The parameters name company, extension, project, test or production database,
			// respondent and community panel; the license checker goes to the factory, and scripts
			// receive the extension point wrapped in a security proxy.
			var parameters = new ScriptingExtensionParams(_kernel.SurveyInfo.CompanyId, extensionScriptingName,
				_kernel.RequestInfo.ProjectId, DatabaseTypeHelper.GetDatabaseType(_kernel.RequestInfo.IsTest),
				_kernel.RespondentId, _kernel.RuntimeContext.CommunityPanelId);
			var extensionPoint = ScriptingExtensionPointFactory.GetScriptingExtensionPoint(parameters, Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IExtensibilityFrameworkLicenseChecker>());
			return new ScriptingExtensionPointSecurityProxy(extensionPoint);
		}

		public bool IsSilverlightEnabled(string minimumVersion)
		{
			return FlexDetection.IsVersionEnabled(minimumVersion, _kernel.RequestInfo.SilverlightVersion);
		}

		public bool IsFlashEnabled(string minimumVersion)
		{
			return FlexDetection.IsVersionEnabled(minimumVersion, _kernel.RequestInfo.FlashVersion);
		}

		public string RenderingMode
		{
			get
			{
				// Web4 renderers report "responsive"; otherwise the page rendering mode enum name
				// is lowercased.
				if (_kernel.RendererType == RendererType.Web4)
				{
					return "responsive";
				}
				return _kernel.RequestInfo.SurveyPageRenderingMode.ToString().ToLowerInvariant();
			}
		}

		public IDeviceInfo DeviceInfo
		{
			get
			{
				return _kernel.RequestInfo.DeviceInfo;
			}
		}

		public string GetSilverlightVersion()
		{
			return _kernel.RequestInfo.SilverlightVersion;
		}

		public string GetFlashVersion()
		{
			return _kernel.RequestInfo.FlashVersion;
		}

		public string GetDBColumnValue(int schemaId, int tableId, string key, string additionalColumnName, int languageId)
		{
			// RDG mode returns null before the schema permission check.
			if (_kernel.IsInRdgMode)
			{
				return null;
			}
			ValidateTableSchemaPermission(tableId);
			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IExternalDatabaseRuntimeService>().GetUserdefinedColumnValue(schemaId, tableId, key, additionalColumnName, languageId);
		}

		public void UpsertDBDesignerTableRow(int tableId, string code, int[] languages, string[] texts, string[] relationValues, string[] additionalColumnNames, string[][] additionalColumnValues, bool enableChangeFromTestMode)
		{
			// Writes are skipped in RDG mode, on backward moves, and in test mode unless
			// enableChangeFromTestMode is set; other writes go to both design and runtime tables
			// after the schema check.
			if (_kernel.IsInRdgMode || !_kernel.Forward || (_kernel.RequestInfo.IsTest && !enableChangeFromTestMode))
			{
				return;
			}
			ValidateTableSchemaPermission(tableId);
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IExternalDatabaseRuntimeService>().UpdateRowInDesignAndRuntime(tableId, code, languages, texts, relationValues, additionalColumnNames, additionalColumnValues);
		}

		private void ValidateTableSchemaPermission(int tableId)
		{
			// Resolves table to schema and schema to GUID once per table for this instance. A null
			// ReferencedDatabaseSchemas list lets any table through; otherwise the GUID must be in
			// it or SurveyEngineException is thrown.
			if (!_tableIdToSchemaGuid.ContainsKey(tableId))
			{
				var service = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IExternalDatabaseRuntimeService>();
				var schemaId = service.GetSchemaIdFromTableId(tableId);
				_tableIdToSchemaGuid[tableId] = service.GetSchemaGuidFromSchemaId(schemaId);
			}

			var referencedSchemaGuid = _tableIdToSchemaGuid[tableId];
			if (_surveyPackageCacheEntry.SurveyPackage.ReferencedDatabaseSchemas == null || _surveyPackageCacheEntry.SurveyPackage.ReferencedDatabaseSchemas.Contains(referencedSchemaGuid))
			{
				return;
			}
			throw new SurveyEngineException(string.Format("Attempt to reference the table {0} which belongs to a schema which is not referenced in the survey", tableId));
		}

		string IScriptSupport.TelephoneNumber
		{
			get
			{
				// Both read and write go through the channel check, so a web-only survey in
				// production cannot reach the telephone number.
				CheckPropertyAccessibility("TelephoneNumber");
				return _kernel.Respondent.TelephoneNumber;
			}
			set
			{
				CheckPropertyAccessibility("TelephoneNumber");
				_kernel.Respondent.TelephoneNumber = value;
			}
		}

		string IScriptSupport.ExtensionNumber
		{
			get
			{
				CheckPropertyAccessibility("ExtensionNumber");
				return _kernel.Respondent.ExtensionNumber;
			}
			set
			{
				CheckPropertyAccessibility("ExtensionNumber");
				_kernel.Respondent.ExtensionNumber = value;
			}
		}

		DateTime? IScriptSupport.LastInterviewStart
		{
			get
			{
				CheckPropertyAccessibility("LastInterviewStart");
				return _kernel.Respondent.LastInterviewStart;
			}
		}

		int? IScriptSupport.LastChannelId
		{
			get
			{
				CheckPropertyAccessibility("LastChannelId");
				return _kernel.Respondent.LastChannelId;
			}
		}

		int? IScriptSupport.TimeZoneId
		{
			get
			{
				CheckPropertyAccessibility("TimeZoneId");
				return _kernel.Respondent.TimeZoneId;
			}
			set
			{
				CheckPropertyAccessibility("TimeZoneId");
				_kernel.Respondent.TimeZoneId = value;
			}
		}

		int? IScriptSupport.DialType
		{
			get
			{
				CheckPropertyAccessibility("DialType");
				return _kernel.Respondent.DialType;
			}
			set
			{
				CheckPropertyAccessibility("DialType");
				_kernel.Respondent.DialType = value;
			}
		}

		int? IScriptSupport.DialStatus
		{
			get
			{
				// DialStatus and DialMode use the strict check and need the call-center channel
				// itself, unless in test mode.
				CheckPropertyAccessibility(SurveyChannels.CallCenter, "DialStatus");
				return _kernel.Respondent.DialStatus;
			}
		}

		int? IScriptSupport.DialMode
		{
			get
			{
				CheckPropertyAccessibility(SurveyChannels.CallCenter, "DialMode");
				var surveyDialMode = _kernel.SurveyInfo.DialMode;
				// The respondent's dial mode wins only when set, above 1 and below the survey
				// mode, and the survey mode is above 2. Example: survey 4 and respondent 3 give 3;
				// respondent 1 gives 4; a survey mode of 0 or less gives null.
				if (_kernel.Respondent.DialMode != null && _kernel.Respondent.DialMode < surveyDialMode && surveyDialMode > 2 && _kernel.Respondent.DialMode > 1)
				{
					return _kernel.Respondent.DialMode;
				}
				return surveyDialMode <= 0 ? (int?) null : surveyDialMode;
			}
			set
			{
				CheckPropertyAccessibility(SurveyChannels.CallCenter, "DialMode");
				// The setter stores the value as given; the getter's rules decide what scripts
				// read back.
				_kernel.Respondent.DialMode = value;
			}
		}

		int? IScriptSupport.CallAttemptCount
		{
			get
			{
				CheckPropertyAccessibility("CallAttemptCount");
				return _kernel.Respondent.CallAttemptCount;
			}
		}

		int? IScriptSupport.TotalAttempts
		{
			get
			{
				CheckPropertyAccessibility("TotalAttempts");
				return _kernel.Respondent.TotalAttempts;
			}
		}

		int? IScriptSupport.TotalDuration
		{
			get
			{
				CheckPropertyAccessibility("TotalDuration");
				return _kernel.Respondent.TotalDuration;
			}
		}

		int? IScriptSupport.CatiInterviewerId
		{
			get
			{
				CheckPropertyAccessibility("CatiInterviewerId");
				return _kernel.Respondent.CatiInterviewerId;
			}
		}

		string IScriptSupport.CatiInterviewerName
		{
			get
			{
				CheckPropertyAccessibility("CatiInterviewerName");
				// Interviewer name and station are fetched remotely for the respondent's
				// interviewer; with no interviewer id the result is null without a remote call.
				if (!_kernel.Respondent.CatiInterviewerId.HasValue)
				{
					return null;
				}
				return FusionIntegrationService.Instance.GetCatiInterviewerName(_kernel.SurveyInfo.CompanyId, _kernel.Respondent.CatiInterviewerId.Value);
			}
		}

		string IScriptSupport.CatiStationId
		{
			get
			{
				CheckPropertyAccessibility("CatiStationId");
				if (!_kernel.Respondent.CatiInterviewerId.HasValue)
				{
					return null;
				}
				return FusionIntegrationService.Instance.GetCatiStationId(_kernel.SurveyInfo.CompanyId, _kernel.Respondent.CatiInterviewerId.Value);
			}
		}

		DateTime? IScriptSupport.CatiAppointmentTime
		{
			get
			{
				CheckPropertyAccessibility("CatiAppointmentTime");
				// The appointment lookup keys on company, project and respondent id; null when the
				// respondent has no id.
				if (!_kernel.Respondent.RespondentId.HasValue)
				{
					return null;
				}
				return FusionIntegrationService.Instance.GetCatiAppointmentTime(_kernel.SurveyInfo.CompanyId, _kernel.CurrentProjectId, _kernel.Respondent.RespondentId.Value);
			}
		}

		bool IScriptSupport.IsFastForward
		{
			get { return _kernel.RequestInfo.IsFastForward; }
		}

		public bool IsOpenEndReview
		{
			get { return _kernel.RequestInfo.IsInReviewingMode; }
		}

		NameValueCollection IScriptSupport.UserParameters
		{
			get { return _kernel.RequestInfo.UserParameters; }
		}

		void IScriptSupport.StopVoiceRecording()
		{
			CheckPropertyAccessibility("StopVoiceRecording");
			// Without a respondent id nothing is stopped; this overload passes a null mode and the
			// next passes the caller's mode.
			if (!_kernel.Respondent.RespondentId.HasValue)
			{
				return;
			}
			FusionIntegrationService.Instance.StopVoiceRecording(_kernel.SurveyInfo.CompanyId, _kernel.CurrentProjectId, _kernel.Respondent.RespondentId.Value, null);
		}

		void IScriptSupport.StopVoiceRecording(string stopRecordingMode)
		{
			CheckPropertyAccessibility("StopVoiceRecording");
			if (!_kernel.Respondent.RespondentId.HasValue)
			{
				return;
			}
			FusionIntegrationService.Instance.StopVoiceRecording(_kernel.SurveyInfo.CompanyId, _kernel.CurrentProjectId, _kernel.Respondent.RespondentId.Value, stopRecordingMode);
		}

		void IScriptSupport.StartVoiceRecording(string label)
		{
			CheckPropertyAccessibility("StartVoiceRecording");
			if (!_kernel.Respondent.RespondentId.HasValue)
			{
				return;
			}
			FusionIntegrationService.Instance.StartVoiceRecording(label, _kernel.SurveyInfo.CompanyId, _kernel.CurrentProjectId, _kernel.Respondent.RespondentId.Value);
		}

		void IScriptSupport.StartScreenRecording()
		{
			CheckPropertyAccessibility("StartScreenRecording");
			// Screen recording is only flagged on the kernel, and only when an interviewer is
			// attached.
			if (!_kernel.Respondent.CatiInterviewerId.HasValue)
			{
				return;
			}
			_kernel.CatiScreenRecordingEnabled = true;
		}

		void IScriptSupport.EnableLiveMonitoring()
		{
			CheckPropertyAccessibility("EnableLiveMonitoring");
			if (!_kernel.Respondent.CatiInterviewerId.HasValue)
			{
				return;
			}
			FusionIntegrationService.Instance.EnableLiveMonitoring(_kernel.SurveyInfo.CompanyId, _kernel.CurrentProjectId, _kernel.Respondent.CatiInterviewerId.Value);
		}

		int IScriptSupport.GetDialingMode()
		{
			CheckPropertyAccessibility("GetDialingMode");
			// Returns 0 without a remote call when the respondent has no id.
			if (!_kernel.Respondent.RespondentId.HasValue)
			{
				return 0;
			}
			return FusionIntegrationService.Instance.GetDialingMode(_kernel.SurveyInfo.CompanyId, _kernel.CurrentProjectId, _kernel.Respondent.RespondentId.Value);
		}

		bool IScriptSupport.SetNextCatiInterview(string projectId, int respondentId)
		{
			CheckPropertyAccessibility("SetNextCatiInterview");
			if (!_kernel.Respondent.CatiInterviewerId.HasValue)
			{
				return false;
			}
			return FusionIntegrationService.Instance.SetNextCatiInterview(_kernel.SurveyInfo.CompanyId, projectId, respondentId, _kernel.Respondent.CatiInterviewerId.Value);
		}

		bool IScriptSupport.SetNextCatiInterviewToPrevious()
		{
			CheckPropertyAccessibility("SetNextCatiInterviewToPrevious");
			if (!_kernel.Respondent.CatiInterviewerId.HasValue)
			{
				return false;
			}
			return FusionIntegrationService.Instance.SetNextCatiInterviewToPrevious(_kernel.SurveyInfo.CompanyId, _kernel.Respondent.CatiInterviewerId.Value);
		}

		bool IScriptSupport.IsCatiIvr()
		{
			CheckPropertyAccessibility("IsCatiIvr");
			// IsCatiIvr and IsCatiInbound return false outside the call-center channel even though
			// the access check lets web and test requests through.
			if (_kernel.CurrentSurveyChannel != SurveyChannels.CallCenter || !_kernel.Respondent.CatiInterviewerId.HasValue)
			{
				return false;
			}
			return FusionIntegrationService.Instance.IsIvrCall(_kernel.SurveyInfo.CompanyId, _kernel.Respondent.CatiInterviewerId.Value);
		}

		bool IScriptSupport.IsCatiInbound()
		{
			CheckPropertyAccessibility("IsCatiInbound");
			if (_kernel.CurrentSurveyChannel != SurveyChannels.CallCenter || !_kernel.Respondent.CatiInterviewerId.HasValue)
			{
				return false;
			}
			return FusionIntegrationService.Instance.IsInboundCall(_kernel.SurveyInfo.CompanyId, _kernel.Respondent.CatiInterviewerId.Value);
		}

		Common.CatiInterview[] IScriptSupport.GetCatiInterviews(string[] surveyList, string telephoneNumber, string respondentName, string filter)
		{
			CheckPropertyAccessibility("GetCatiInterviews");
			if (!_kernel.Respondent.CatiInterviewerId.HasValue)
			{
				return null;
			}
			return FusionIntegrationService.Instance.GetCatiInterviews(_kernel.SurveyInfo.CompanyId, surveyList, telephoneNumber, respondentName, filter, _kernel.Respondent.CatiInterviewerId.Value);
		}

		Common.CatiInterview[] IScriptSupport.GetCatiLinkedInterviews()
		{
			CheckPropertyAccessibility("GetCatiLinkedInterviews");
			if (!_kernel.Respondent.CatiInterviewerId.HasValue)
			{
				return null;
			}
			return FusionIntegrationService.Instance.GetCatiLinkedInterviews(_kernel.SurveyInfo.CompanyId, _kernel.Respondent.CatiInterviewerId.Value);
		}

		void IScriptSupport.AddToCatiBlacklist()
		{
			CheckPropertyAccessibility("AddRespondentToBlacklist");
			// An empty telephone number makes this do nothing.
			if (String.IsNullOrEmpty(_kernel.Respondent.TelephoneNumber))
			{
				return;
			}
			FusionIntegrationService.Instance.AddToCatiBlacklist(_kernel.SurveyInfo.CompanyId, _kernel.Respondent.TelephoneNumber);
		}

		void IScriptSupport.TransferToIvr(string endpoint, string[] fieldNames, string[] fieldValues)
		{
			// This method has no channel check. Names and values are paired by index, so [a, b]
			// and [1, 2] send a=1 and b=2.
			if (!_kernel.Respondent.RespondentId.HasValue)
			{
				return;
			}
			if (fieldNames == null)
			{
				throw new UserCodeException("Parameter fieldNames is undefined.");
			}
			if (fieldValues == null)
			{
				throw new UserCodeException("Parameter fieldValues is undefined.");
			}
			if (fieldNames.Count() != fieldValues.Count())
			{
				throw new UserCodeException(string.Format("fieldValues count [{0}] doesn't match fieldNames count [{1}].", fieldNames.Count(), fieldValues.Count()));
			}
			FusionIntegrationService.Instance.TransferToIvr(_kernel.SurveyInfo.CompanyId, _kernel.CurrentProjectId, _kernel.Respondent.RespondentId.Value, endpoint, fieldNames.Select((fieldName, i) => new KeyValuePair<string, string>(fieldName, fieldValues[i])));
		}

		void IScriptSupport.TransferCall(string targetGroupName)
		{
			CheckPropertyAccessibility(SurveyChannels.CallCenter, "TransferCall");
			// Only records a cold internal transfer to the named group on the kernel; the transfer
			// itself is not started here.
			_kernel.CatiCallTransferConfiguration = new CatiCallTransferConfiguration
			{
				Type = CatiCallTransferType.InternalCold,
				TransferTarget = targetGroupName
			};
		}

		bool IScriptSupport.HasValueChanged(string ident)
		{
			return _kernel.HasValueChanged(ident);
		}

		void IScriptSupport.ForceAppointment()
		{
			// Only sets a render flag on the kernel.
			_kernel.RenderForcedAppointmentFlag = true;
		}

		string IScriptSupport.GetCapiDeviceOs()
		{
			// Each call creates a new OfflineInfo and reads one property from it.
			var offlineInfo = new OfflineInfo();
			return offlineInfo.DeviceOs;
		}

		int IScriptSupport.GetCapiBatteryLevel()
		{
			var offlineInfo = new OfflineInfo();
			return offlineInfo.BatteryLevel;
		}

		public bool CapiAssignRespondent(string interviewerName)
		{
			// Test mode and channels other than web and call center return false quietly. A survey
			// without the Capi channel reports an error through the kernel and returns false,
			// while a missing respondent or interviewer name throws.
			if (_kernel.RequestInfo.IsTest)
				return false;

			if (_kernel.CurrentSurveyChannel != SurveyChannels.Web && _kernel.CurrentSurveyChannel != SurveyChannels.CallCenter) 
				return false;

			if (!SurveyChannelsHelper.Contains(_kernel.AvailableSurveyChannels, SurveyChannels.Capi))
			{
				_kernel.FormatAndSendError(new UserCodeException("Survey doesn't support CAPI channel."));
				return false;
			}

			if (_kernel.RespondentId < 1)
			{
				throw new UserCodeException("Respondent is not specified.");
			}

			if (string.IsNullOrEmpty(interviewerName))
			{
				throw new UserCodeException("Interviewer name is not specified.", new ArgumentNullException("interviewerName"));
			}

			// The test flag is false at this point, so the production database type is always
			// chosen.
			var databaseType = DatabaseTypeHelper.GetDatabaseType(_kernel.RequestInfo.IsTest);
			var respondentAssignmentManager = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IRespondentAssignmentManager>();
			try
			{
				return respondentAssignmentManager.AssignRespondent(_kernel.CurrentProjectId, databaseType, interviewerName, _kernel.RespondentId);
			}
			catch (UnknownInterviewerException exc)
			{
				// An unknown interviewer is reported through the kernel instead of thrown, and the
				// assignment reports false.
				_kernel.FormatAndSendError(new UserCodeException("Wrong interviwer id.", exc));
				return false;
			}
		}

		public bool CapiUnassignRespondent()
		{
			// Same gating as CapiAssignRespondent, without the interviewer name.
			if (_kernel.RequestInfo.IsTest) return false;
			if (_kernel.CurrentSurveyChannel != SurveyChannels.Web && _kernel.CurrentSurveyChannel != SurveyChannels.CallCenter) return false;

			if (!SurveyChannelsHelper.Contains(_kernel.AvailableSurveyChannels, SurveyChannels.Capi))
			{
				_kernel.FormatAndSendError(new UserCodeException("Survey doesn't support CAPI channel."));
				return false;
			}

			if (_kernel.RespondentId < 1)
			{
				throw new UserCodeException("Respondent is not specified.");
			}

			var databaseType = DatabaseTypeHelper.GetDatabaseType(_kernel.RequestInfo.IsTest);
			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IRespondentAssignmentManager>().UnassignRespondent(_kernel.CurrentProjectId, databaseType, _kernel.RespondentId);
		}

		string IScriptSupport.AddRespondentToRouterSurvey(string projectId, string[] formsToTransfer, string userName)
		{
			// Only projectId is checked; forms and user name go to the creator service as given.
			if (String.IsNullOrEmpty(projectId))
			{
				throw new UserCodeException("projectId is null or empty.");
			}

			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<ISurveyRespondentsCreator>().AddRespondentToRouterSurvey(projectId, formsToTransfer, userName);
		}

		public string GetRouterName()
		{
			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<ISurveyRouterService>().GetRouterNameByProjectId(_kernel.RequestInfo.ProjectId);
		}

		Hashtable IScriptSupport.MethodInfos
		{
			get { return _surveyPackageCacheEntry.MethodInfos; }
		}

		SurveyPackage IScriptSupport.SurveyPackage
		{
			get { return _surveyPackageCacheEntry.SurveyPackage; }
		}

		string[] IScriptSupport.GetQuestionIds(bool includeInteractiveQuestions, bool includeNonInteractiveQuestions, string loopId)
		{
			// Both GetQuestionIds overloads and Get3DGridQuestionIds build a new filterer over the
			// package's question map per call and differ only in the criteria passed to Filter.
			var qf = new QuestionFilterer(new SpecifiersAndQuestionTypesMatcher());
			return qf.Filter(_kernel.SurveyPackageCacheEntry.SurveyPackage.QuestionStmtMap, includeInteractiveQuestions, includeNonInteractiveQuestions, loopId);
		}

		string[] IScriptSupport.GetQuestionIds(string[] questionTypes, string[] variableTypes, string loopId)
		{
			var qf = new QuestionFilterer(new SpecifiersAndQuestionTypesMatcher());
			return qf.Filter(_kernel.SurveyPackageCacheEntry.SurveyPackage.QuestionStmtMap, questionTypes, variableTypes, loopId);
		}

		string[] IScriptSupport.Get3DGridQuestionIds(string gridId)
		{
			var qf = new QuestionFilterer(new SpecifiersAndQuestionTypesMatcher());
			return qf.Filter(_kernel.SurveyPackageCacheEntry.SurveyPackage.QuestionStmtMap, gridId);
		}

		public Int32 GetSurveyPackageVersion()
		{
			return _kernel.SurveyPackageCacheEntry.SurveyPackage.Version;
		}

		public Int32 GetCompanyId()
		{
			return _kernel.SurveyPackageCacheEntry.SurveyPackage.SurveyInfo.CompanyId;
		}

		public string GetSurveyName()
		{
			return _kernel.SurveyPackageCacheEntry.SurveyPackage.SurveyInfo.Name;
		}

		public Int32 GetResponseId()
		{
			return _kernel.ResponseSet.ResponseId;
		}

		public string GetSurveyDeviceVariable(string key)
		{
			//wrap project id
			string prjId = _kernel.RequestInfo.ProjectId;
			// Survey device variables are scoped by project id, while user device variables below
			// are scoped by the respondent's Capi interviewer id, which may be null.
			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IDeviceVariablesProvider>().GetSurveyDeviceVariable(prjId, key);
		}

		public void SetSurveyDeviceVariable(string key, string val)
		{
			//wrap project id
			string prjId = _kernel.RequestInfo.ProjectId;
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IDeviceVariablesProvider>().SetSurveyDeviceVariable(prjId, key, val);
		}

		public string GetUserDeviceVariable(string key)
		{
			//wrap interviewer id
			int? intrId = _kernel.Respondent.CapiInterviewerId;
			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IDeviceVariablesProvider>().GetUserDeviceVariable(intrId, key);
		}

		public void SetUserDeviceVariable(string key, string val)
		{
			//wrap interviewer id
			int? intrId = _kernel.Respondent.CapiInterviewerId;
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IDeviceVariablesProvider>().SetUserDeviceVariable(intrId, key, val);
		}

		public string GetOfflineSurveyDescription()
		{
			//wrap id
			string prjId = _kernel.RequestInfo.ProjectId;
			int? rspId = _kernel.Respondent.RespondentId;
			// The offline description is keyed by project and the nullable respondent id.
			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineSurveyDescriptionProvider>().GetOfflineSurveyDescription(prjId, rspId);
		}

		public void SetOfflineSurveyDescription(string val)
		{
			//wrap id
			string prjId = _kernel.RequestInfo.ProjectId;
			int? rspId = _kernel.Respondent.RespondentId;
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineSurveyDescriptionProvider>().SetOfflineSurveyDescription(prjId, rspId, val);
		}

		public string ComputeHMAC(string secretId, string data)
		{
			//available from web and Offline
			if (_kernel.CurrentSurveyChannel == SurveyChannels.Web || _kernel.CurrentSurveyChannel == SurveyChannels.CallCenter)
			{
				HMACGenerator hmacGenerator = new HMACGenerator(LormeniaCfgSettings.HMACSecretKeys);
				return hmacGenerator.ComputeHMAC(secretId, data);
			}
			return null;
		}

		public string GetDeviceUniqueId()
		{
			var offlineInfo = new OfflineInfo();
			return offlineInfo.DeviceUniqueId;
		}

		public OfflineInfo GetOfflineInfo()
		{
			return new OfflineInfo();
		}

		public void SetAppNotification(string reminderName, string displayLabel, DateTime dateTime)
		{
			// App-level notifications carry no project id; the survey notifications below are
			// scoped to the current project.
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineAppNotifications>().SetAppNotification(reminderName, displayLabel, dateTime);
		}

		public void SetSurveyNotification(string reminderName, string displayLabel, DateTime dateTime)
		{
			//wrap id
			string prjId = _kernel.RequestInfo.ProjectId;
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineAppNotifications>().SetSurveyNotification(prjId, reminderName, displayLabel, dateTime);
		}

		public void SetRepeatingSurveyNotification(string reminderName, string displayLabel, int minuteOfHour, int? hourOfDay, string dayOfWeek, int? dayOfMonth)
		{
			//wrap id
			string prjId = _kernel.RequestInfo.ProjectId;
			// minuteOfHour is required while hour, weekday and day of month are optional, and all
			// are passed through as given.
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineAppNotifications>().SetRepeatingSurveyNotification(prjId, reminderName, displayLabel, minuteOfHour, hourOfDay, dayOfWeek, dayOfMonth);
		}

		public void CancelSurveyNotification(string reminderName)
		{
			//wrap id
			string prjId = _kernel.RequestInfo.ProjectId;
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineAppNotifications>().CancelSurveyNotification(prjId, reminderName);
		}

		public void CancelSurveyNotifications()
		{
			//wrap id
			string prjId = _kernel.RequestInfo.ProjectId;
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineAppNotifications>().CancelSurveyNotifications(prjId);
		}

		public DateTime? GetLastSurveyNotificationDate()
		{
			//wrap id
			string prjId = _kernel.RequestInfo.ProjectId;
			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineAppNotifications>().GetLastSurveyNotificationDate(prjId);
		}

		public bool IsAppNotificationEnabled()
		{
			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineAppNotifications>().IsAppNotificationEnabled();
		}

		public void ShowAppNotificationSettingsDialog()
		{
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineAppNotifications>().ShowAppNotificationSettingsDialog();
		}

		public string GetCapiInterviewerName()
		{
			return Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineInfoProvider>().GetCapiInterviewerName();
		}

		public void PostponeInterview(string description)
		{
			// by default removeOnSync == false
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineAppScriptingActions>().PostponeInterview(description, false);
		}

		public void PostponeInterview(string description, bool removeOnSync)
		{
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineAppScriptingActions>().PostponeInterview(description, removeOnSync);
		}

		public void CintFulfillmentRespondentsTransition(string respondentGuid, string status)
		{
			int companyId = _kernel.SurveyInfo.CompanyId;
			Tortebex.Lormenia.SurveyEngine.Common.Interfaces.ICintRespondentManager cintRespondentManager = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<Tortebex.Lormenia.SurveyEngine.Common.Interfaces.ICintRespondentManager>();
			// The status transition happens first; the manager's return URL is then used with
			// noExit true, so the kernel state is not set to EXIT.
			cintRespondentManager.FulfillmentRespondentsTransition(companyId, respondentGuid, status);

			string cintReturnUrl = cintRespondentManager.GetRedirectUrl(respondentGuid);
			((IScriptSupport) this).Redirect(cintReturnUrl, true);
		}

		public void NotifyNativeApp(string provider, string eventName, object customData)
		{
			Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<IOfflineAppScriptingActions>().NotifyNativeApp(provider, eventName, customData);
		}

		public Set GetLanguageCodes()
		{
			Set languages = new Set();
			// Copies each survey language id into a new Set in the order Languages yields them.
			foreach (int l in _kernel.SurveyInfo.Languages)
			{
				languages.add(l);
			}
			return languages;
		}
	}
}
