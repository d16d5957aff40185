/*
 * Works out the display order of a dir's entries and filters it through mask sets produced by user
 * script fragments, caching both. GetResolvedOrder first checks a cache. On a miss it calls
 * BuildResolvedOrder, which takes the dir's static order, reorders it with a Shuffler according to
 * the dir's order types, and passes it through MaskDirEntries. Mask sets come from GetEmask, which
 * runs a fragment through the IUserCode given to SetUserCode and caches the set per fragment and
 * loop qualifier. Masked orders and mask sets are not cached during a script action or when
 * dynamic questions are involved. The shuffler field stays null until SetShufflerSeed, so that
 * call must come before any non-static ordering that uses it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics;

using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

using ISet = Tortebex.Lormenia.SurveyEngine.Common.ISet;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public class ScriptCodeHelper
	{
		#region Member Variables
		
		/// <summary>
		/// Non-greedy, so each tag is removed on its own: "&lt;b&gt;Red&lt;/b&gt; car" becomes "Red
		/// car" instead of losing everything between the first &lt; and the last &gt;.
		/// </summary>
		private const string HTML_TAG_PATTERN = @"<.*?>";
		/// <summary>
		/// Null means no script action is running; IsInScriptAction tests exactly this.
		/// </summary>
		private string inScriptNode = null;
		private Shuffler shuffler;
		/// <summary>
		/// Keyed by DirEntCollectionCacheKey; holds the DirEntCollection results of
		/// GetResolvedOrder.
		/// </summary>
		private readonly Hashtable resolvedOrderCache = new Hashtable();
		/// <summary>
		/// Keyed by the dir's hash code text plus the loop qualifier. Each value is the ArrayList
		/// of mask IDs hidden while masking, filled as MaskDirEntriesInternal is enumerated.
		/// </summary>
		private readonly Hashtable maskedIDsCache = new Hashtable();
		/// <summary>
		/// Keyed by the code fragment id concatenated with the loop qualifier; values are the ISet
		/// results of the fragments.
		/// </summary>
		private readonly Hashtable m_emaskCache = new Hashtable();

		/// <summary>
		/// Either flag, like an active script action, stops masked orders and mask sets from being
		/// cached, so they are rebuilt on each call.
		/// </summary>
		private bool IsDynamicQuestionCallback;
		private bool HasDynamicQuestions;

		/// <summary>
		/// Null until SetUserCode runs. While it is null, RunFragment returns null and
		/// EvalCondition returns true.
		/// </summary>
		private IUserCode userCode;

		#endregion

		#region Ctors

		public ScriptCodeHelper(int respondentLanguageId, bool isDynamicQuestionCallback, bool hasDynamicQuestions)
		{
			this.RespondentLanguageId = respondentLanguageId;
			this.IsDynamicQuestionCallback = isDynamicQuestionCallback;
			this.HasDynamicQuestions = hasDynamicQuestions;
		}

		#endregion


		#region Properties

		internal int RespondentLanguageId { get; set; }

		/// <summary>
		/// NodeId of the node where script is launched
		/// </summary>
		internal string InScriptNode
		{
			get { return this.inScriptNode; }
			set { this.inScriptNode = value; }
		}

		/// <summary>
		/// Whether it's script launching or not
		/// </summary>
		internal bool IsInScriptAction
		{
			get { return this.inScriptNode != null; }
		}

		#endregion

		#region Methods

		internal void SetUserCode(IUserCode userCode)
		{
			this.userCode = userCode;
		}

		internal void SetShufflerSeed(int seed)
		{
			// A seed of -1 is mapped to 1; any other value, including 0, is used as given.
			this.shuffler = new Shuffler(seed == -1 ? 1 : seed);
		}

		internal ArrayList GetMaskedIDs(Dir dir, string currentLoopQualifier)
		{
			// For example, hash 42 and qualifier "L1" give the key "42L1"; a null qualifier adds
			// nothing to the key.
			string hashKey = dir.GetHashCode().ToString() + currentLoopQualifier;
			if (this.maskedIDsCache.ContainsKey(hashKey))
			{
				return (ArrayList)this.maskedIDsCache[hashKey];
			}

			// On a miss an empty list is stored before it is returned, so callers add to the
			// cached list itself.
			ArrayList result = new ArrayList();
			this.maskedIDsCache[hashKey] = result;
			return result;

		}

		public DirEntCollection GetResolvedOrder(Dir dir, int maskId, string currentLoopQualifier)
		{
			// With no mask (maskId 0 or less), the key leaves out the qualifier, so all loop
			// iterations share one cached order; masked orders are cached per qualifier.
			var key = maskId > 0
				? new DirEntCollectionCacheKey(dir, currentLoopQualifier)
				: new DirEntCollectionCacheKey(dir, null);
			
			return GetResolvedOrder(dir, maskId, key, currentLoopQualifier, shuffler);
		}
		
		public DirEntCollection GetResolvedOrderWithCustomSeed(Dir dir, int maskId, string currentLoopQualifier, int customSeed)
		{
			// Always keys by qualifier and uses a new Shuffler built from customSeed. The seed is
			// not part of the key, so an order already cached for this dir and qualifier is
			// returned whatever seed is passed.
			return GetResolvedOrder(dir, maskId, new DirEntCollectionCacheKey(dir, currentLoopQualifier), currentLoopQualifier, new Shuffler(customSeed));
		}

		private DirEntCollection GetResolvedOrder(Dir dir, int maskId, DirEntCollectionCacheKey cacheKey, string currentLoopQualifier, Shuffler customShuffler)
		{
			if (this.resolvedOrderCache.ContainsKey(cacheKey))
			{
				return (DirEntCollection)this.resolvedOrderCache[cacheKey];
			}

			DirEntCollection result = BuildResolvedOrder(dir, maskId, currentLoopQualifier, customShuffler);

			// Masked results built during a script action, a dynamic question callback or with
			// dynamic questions present are returned uncached, so the next call rebuilds them.
			// Every unmasked result is cached.
			if (maskId > 0
			    && (this.IsInScriptAction
			    || this.IsDynamicQuestionCallback
			    || this.HasDynamicQuestions)
			    )
			{
				return result;
			}

			this.resolvedOrderCache[cacheKey] = result;
			return result;
		}
		

		/// <summary>
		/// Accounts for order type, fixed positions and mask, but not for mask order
		/// </summary>
		/// <param name="dir"></param>
		/// <param name="maskId"></param>
		/// <param name="customShuffler">Shuffler with custom seed (optional); if not specified, local shuffler is used</param>
		/// <returns></returns>
		internal DirEntCollection BuildResolvedOrder(Dir dir, int maskId, string currentLoopQualifier,
			Shuffler customShuffler = null)
		{
			Shuffler usedShuffler = customShuffler ?? this.shuffler;
			/*
			 * DirEntCollection.Clone function can not be used to create resolvedOrder 
			 * because it copies array of dir entry [array references are copied only]
			 */
			ArrayList subHeaders = null;
			// Sub-header labels are used only when the sub-header order is alphabetical, in the
			// Shuffle call below.
			if (dir.UseSubHeaders)
			{
				subHeaders = dir.LangObjArrayListHeader;
			}

			ArrayList alLabelsOut = null;
			// Copied into a new ArrayList, which the shuffler then reorders. alLabelsOut receives
			// the labels used for alphabetical sorting.
			ArrayList resultRawOrder = new ArrayList(dir.GetStaticOrderWithOverriddenMaskId(maskId, dir.LangObjArrayList, ref alLabelsOut, dir.Order, true, currentLoopQualifier));

			if (!dir.UseSubHeaders)
			{
				if (dir.Order != TraverseOrderType.Static)
				{
					// there is kind of shuffling, so first we need to randomize array
					if (dir.Order == TraverseOrderType.Randomize)
					{
						resultRawOrder = usedShuffler.Randomize(resultRawOrder, dir.FixedPositions);
					}

					else if (dir.Order == TraverseOrderType.Round)
					{
						resultRawOrder = usedShuffler.Rotate(resultRawOrder, dir.FixedPositions);
					}

					else if (dir.Order == TraverseOrderType.Flip)
					{
						resultRawOrder = usedShuffler.Flip(resultRawOrder, dir.FixedPositions);
					}
					else if (dir.Order == TraverseOrderType.Alphabetically)
					{
						// Pairs each label, in the respondent's language with HTML stripped, with
						// its index, e.g. {"Apple", 0}, {"Banana", 1}; SortAlphabetically receives
						// these with the items and fixed positions.
						ArrayList al = new ArrayList();
						int i = 0;
						foreach (LangObj langObj in alLabelsOut)
						{
							object[] obj = new object[2];
							obj[0] = StripHtml(langObj.get(this.RespondentLanguageId, true));
							obj[1] = i;
							al.Add(obj);
							i++;
						}
						resultRawOrder = usedShuffler.SortAlphabetically(resultRawOrder, dir.FixedPositions, al);
					}
				}
			}
			else
			{
				// With sub-headers, one Shuffle call orders both the items and the sub-headers. It
				// is skipped only when both orders are Static.
				if ((dir.Order != TraverseOrderType.Static) || ((dir.SubHeaderOrder != TraverseOrderType.Static)))
				{
					ArrayList alLabels = null;
					ArrayList alLabelsSub = null;
					// Label lists are built only for the levels sorted alphabetically; the other
					// stays null. Unlike the flat case, these labels keep their HTML.
					if (dir.Order == TraverseOrderType.Alphabetically)
					{
						alLabels = CreateLabelList(alLabelsOut, this.RespondentLanguageId);
					}
					if (dir.SubHeaderOrder == TraverseOrderType.Alphabetically)
					{
						alLabelsSub = CreateLabelList(subHeaders, this.RespondentLanguageId);
					}

					resultRawOrder = usedShuffler.Shuffle(resultRawOrder, dir.FixedPositions, alLabelsSub, alLabels, dir.SubHeaderOrder, dir.Order);
				}
			}

			// OfType drops nulls and any non-DirEnt objects from the raw list.
			var result = resultRawOrder.OfType<DirEnt>().ToList();
			var maskedResult = MaskDirEntries(dir, maskId, currentLoopQualifier, result);
			return new DirEntCollection(maskedResult);
		}

		/// <summary>
		/// Masks multi-answer, searchable list method that returns all multi-answer options (countries), which  
		/// follow randomization order defined in studio. Also used for correct mask calculation
		/// </summary>
		/// <returns>All multi-answers options with randomization order</returns>
		public IEnumerable<DirEnt> MaskSearchableMultiAnswers(Dir dir, int maskId, string currentLoopQualifier)
		{
			ArrayList outputLabels = null;
			// Uses the static order only, with no shuffling and no caching. Cast below throws on a
			// non-DirEnt item, where BuildResolvedOrder would skip it.
			var resultRawOrder = dir.GetStaticOrderWithOverriddenMaskId(maskId, dir.LangObjArrayList, ref outputLabels, dir.Order, true, currentLoopQualifier);
			var result = resultRawOrder.Cast<DirEnt>().ToList();
			var maskedResult = MaskDirEntries(dir, maskId, currentLoopQualifier, result);
			// ToList runs the lazy masking here, so masked IDs are recorded before the method
			// returns.
			return maskedResult.ToList();
		}

		private IEnumerable<DirEnt> MaskDirEntries(Dir dir, int maskId, string currentLoopQualifier, IReadOnlyCollection<DirEnt> resolvedOrder)
		{
			// A non-positive mask id, or a null set (no user code, or the fragment returned null),
			// leaves the order as it is; an empty set hides every entry.
			if (maskId <= 0)
			{
				return resolvedOrder;
			}

			var emask = GetEmask(maskId, currentLoopQualifier, this.IsInScriptAction);
			if (emask == null)
			{
				return resolvedOrder;
			}

			if (emask.size() == 0)
			{
				return Enumerable.Empty<DirEnt>();
			}

			try
			{
				return MaskDirEntriesInternal(dir, currentLoopQualifier, resolvedOrder, emask);
			}
			catch (Exception e)
			{
				Trace.WriteLineIf(TraceSwitches.ExceptionSwitch.TraceVerbose, e, "Exception");

				throw new SurveyEngineException(
					ExceptionResourceReader.GetExceptionText("KERNEL_PROBLEM_PROCESSING_RESULT_OF_MASK_NO_SET_INTERFACE_IMPLEMENTED", maskId, emask, e.Message), e);
			}
		}

		/// <summary>
		/// Walks the entries while tracking the latest group header. A header or standalone item is
		/// shown only if its own maskID is in the set. A child is shown if it has no maskID or its
		/// header is in the set. Otherwise, if the child's own maskID is in the set, it is shown,
		/// and its hidden header is shown once before it. Failing that, it is shown if its scale
		/// group id is in the set. Example: hidden header H, child A in the set, child B not in it:
		/// this yields H, A and leaves only B in the masked list.
		/// </summary>
		private IEnumerable<DirEnt> MaskDirEntriesInternal(Dir dir, string currentLoopQualifier,
			IEnumerable<DirEnt> resolvedOrder, ISet emask)
		{
			DirEnt currentHeader = null;
			bool currentHeaderAdded = false;

			foreach (var dirent in resolvedOrder)
			{
				if (dirent.IsGroupHeader)
				{
					currentHeader = dirent;
					currentHeaderAdded = false;
					if (emask.inc(dirent.maskID))
					{
						yield return dirent;
						currentHeaderAdded = true;
					}
					else
					{
						GetMaskedIDs(dir, currentLoopQualifier).Add(dirent.maskID);
					}
				}
				else if (dirent.IsStandaloneItem)
				{
					// A standalone item ends the current group, so the items after it count as
					// having no header until the next header.
					currentHeader = null;
					currentHeaderAdded = false;
					if (emask.inc(dirent.maskID))
					{
						yield return dirent;
					}
					else
					{
						GetMaskedIDs(dir, currentLoopQualifier).Add(dirent.maskID);
					}
				}
				// if item is unmasked or is placed under masked header or there is no header
				else if (dirent.maskID == null || currentHeader != null && emask.inc(currentHeader.maskID))
				{
					yield return dirent;
				}
				// if header is masked, but item is unmasked, show header to preserve dir entries structure
				else if (emask.inc(dirent.maskID))
				{
					// The hidden header is emitted only once per group, before the first child
					// that is shown.
					if (currentHeader != null && !currentHeaderAdded)
					{
						yield return currentHeader;
						currentHeaderAdded = true;
						// The header is now shown, so its ID is taken back out of the masked-ID
						// list where it was added when first met.
						GetMaskedIDs(dir, currentLoopQualifier).Remove(currentHeader.maskID);
					}

					yield return dirent;
				}
				else if (dirent.ScaleGroupId != null && emask.inc(dirent.ScaleGroupId))
				{
					yield return dirent;
				}
				else
				{
					// Entries with a null maskID never reach here; the earlier branch always shows
					// them.
					GetMaskedIDs(dir, currentLoopQualifier).Add(dirent.maskID);
				}
			}
		}


		/// <summary>
		/// Returns the mask set produced by the given code fragment, cached per loop qualifier
		/// </summary>
		public ISet GetEmask(int codeFragmentId, string CurrentLoopQualifier, bool IsInScriptAction)
		{
			//masks cache
			var cacheKey = codeFragmentId + CurrentLoopQualifier;
			// For example, fragment 12 and qualifier "A" give the key "12A". The IsInScriptAction
			// argument is used here, not the property of the same name, while the dynamic question
			// flags come from fields.
			if (!m_emaskCache.ContainsKey(cacheKey))
			{
				var result = (ISet) RunFragment(codeFragmentId, "set");
				
				// A null set is never cached, so the fragment runs again on the next call.
				if (result is null)
				{
					return null;
				}
				else if (!IsInScriptAction && !IsDynamicQuestionCallback && !HasDynamicQuestions)
				{
					m_emaskCache[cacheKey] = result;
				}

				return result;
			}

			return (ISet) m_emaskCache[cacheKey];
		}

		#region MaskDomainMembers

		internal DomainMemberCollection MaskDomainMembers(
			DomainMemberCollection members,
			int maskId,
			string currentLoopQualifier)
		{
			// A null or empty collection, or a mask id below 1, is returned as the same instance,
			// not a copy.
			if (members is null || members.Count == 0 || maskId < 1)
			{
				return members;
			}

			var result = new DomainMemberCollection();
			// As in MaskDirEntries, a null mask set leaves all members visible.
			var emask = GetEmask(maskId, currentLoopQualifier, IsInScriptAction);
			if (emask == null)
			{
				return members;
			}
			
			foreach (DomainMember member in members)
			{
				// Members are matched by Ident, not maskID. There is no header handling and no
				// masked-ID bookkeeping.
				if (emask.inc(member.Ident))
				{
					result.Add(member);
				}
			}

			return result;
		}

		#endregion


		#region MaskDirEntCollection

		internal DirEntCollection MaskDirEntCollection(
			DirEntCollection dirEntCollection,
			int maskId,
			string currentLoopQualifier)
		{
			if (dirEntCollection is null || dirEntCollection.Count == 0 || maskId < 1)
			{
				return dirEntCollection;
			}

			var result = new DirEntCollection();
			var emask = GetEmask(maskId, currentLoopQualifier, IsInScriptAction);
			if (emask == null)
			{
				return dirEntCollection;
			}
			
			foreach (DirEnt dirEnt in dirEntCollection)
			{
				// A flat filter: unlike MaskDirEntries, group headers get no special treatment and
				// masked IDs are not recorded.
				if (emask.inc(dirEnt.maskID))
				{
					result.Add(dirEnt);
				}
			}

			return result;
		}

		#endregion

		#region "Cache clearing methods"
		private void ClearResolvedOrderCache()
		{
			this.resolvedOrderCache.Clear();
		}

		/// <summary>
		/// Empties the mask-set and resolved-order caches; the masked-ID lists are kept.
		/// </summary>
		public void ClearCache()
		{
			ClearEmaskCache();
			ClearResolvedOrderCache();
		}

		private void ClearEmaskCache()
		{
			this.m_emaskCache.Clear();
		}
		#endregion

		internal void RunFragment(int codeFragmentId)
		{
			// Without user code this does nothing.
			userCode?.RunFragment(codeFragmentId);
		}

		internal object RunFragment(int codeFragmentId, string hint)
		{
			return userCode?.RunFragment(codeFragmentId, hint);
		}

		internal bool EvalCondition(int codeFragment)
		{
			// With no user code, every condition counts as true.
			return userCode == null || userCode.RunCondition(codeFragment);
		}

		/// <summary>
		/// Builds {label, index} pairs in the given language, e.g. "Yes", "No" give {"Yes", 0},
		/// {"No", 1}. A null list gives an empty result.
		/// </summary>
		static private ArrayList CreateLabelList(IList languageObjectList, int languageID)
		{
			if (languageObjectList == null)
			{
				return new ArrayList(0);
			}
			int size = languageObjectList.Count;
			ArrayList alLabels = new ArrayList(size);	// ensure that we don't need to expand the list while adding our items

			for (int i = 0; i < size; ++i)
			{
				LangObj langObj = (LangObj)languageObjectList[i];
				alLabels.Add(new object[] { langObj.get(languageID, true), i });
			}
			return alLabels;
		}

		public static string StripHtml(string inputString)
		{
			// Regex.Replace throws ArgumentNullException for a null input.
			return Regex.Replace(inputString, HTML_TAG_PATTERN, string.Empty);
		}

		#endregion
	}
}
