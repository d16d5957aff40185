/*
 * Keeps one respondent's answers and control fields in two in-memory hashtables and serves the
 * survey runtime's typed reads and writes from them. Answer keys come from the subclass's GetKey,
 * and setters store values as given; getters convert on read with the invariant culture. Every
 * control-field write goes through UpdateControlValue, which also stamps "last_touched". The
 * loop-iteration methods find iterations by matching the tail of answer keys against the text
 * GetLoopKeySuffix builds, followed by "=" and an id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Tortebex.Lormenia;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess;
using Tortebex.Framework.DataService.RDataAccess;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.DataAccessInMemory
{
	/// <summary>
	/// In-memory response set for one respondent; concrete subclasses only have to decide how a
	/// declarator and loop qualifier become a key.
	/// </summary>
	public abstract class ResponseSetInMemoryBase : ResponseSetBase, Common.IResponseSetData
	{
		private const string StartPageContextField = "start_page_context";

		/// <summary>
		/// Looked up with the same keys GetKey produces; in this class it is only read, by
		/// GetOriginalStringValue.
		/// </summary>
		protected System.Collections.Hashtable OriginalValues = new System.Collections.Hashtable();

		protected ResponseSetInMemoryBase(int respondentId)
		{
			RespondentId = respondentId;
		}

		/// <summary>
		/// Must give the same key for the same declarator and qualifier, or reads will miss earlier
		/// writes. The loop methods clear and count iterations by the end of these keys, so a loop
		/// member's key has to end in the suffix text plus "=id".
		/// </summary>
		protected abstract string GetKey(Declarator decl, ArrayList loopQual);

		/// <summary>
		/// Answers by key. A null entry means cleared: the key stays in Keys, so
		/// GetLoopIterationsIds still counts that iteration.
		/// </summary>
		private Hashtable _responseValues = new Hashtable();

		public Hashtable ResponseValues
		{
			get { return _responseValues; }
			protected set { _responseValues = value; }
		}

		/// <summary>
		/// Explicit interface members forward to the base class's ResponseId and RespondentId.
		/// </summary>
		int Common.IResponseSetData.ResponseId
		{
			get { return ResponseId; }
			set { ResponseId = value; }
		}
		int Common.IResponseSetData.RespondentId
		{
			get { return RespondentId; }
			set { RespondentId = value; }
		}

		/// <summary>
		/// Control fields by field name, such as interview_start, lastcomplete or channels.
		/// </summary>
		private Hashtable _responseControlValues = new Hashtable();
		public Hashtable ResponseControlValues
		{
			get { return _responseControlValues; }
			protected set { _responseControlValues = value; }
		}

		/// <summary>
		/// Survey state is not tracked in memory, so this does nothing.
		/// </summary>
		public override void SetSurveyState(int? state, bool forward)
		{
		}

		/// <summary>
		/// Writes null rather than removing the entry, so the key stays visible to the
		/// loop-iteration scans.
		/// </summary>
		public override void ClearDecl(Declarator decl, ArrayList loopQual, bool isInCondition)
		{
			var key = GetKey(decl, loopQual);
			_responseValues[key] = null;

		}

		/// <summary>
		/// Stored values of any type come back as invariant text, so a decimal 1.5 reads as "1.5";
		/// a missing or null entry gives null.
		/// </summary>
		public override string GetStringValue(Declarator decl, ArrayList loopQual)
		{
			var key = GetKey(decl, loopQual);
			var answer = _responseValues[key];
			if (answer != null)
				return Convert.ToString(answer, CultureInfo.InvariantCulture);
			return null;
		}

		public override string GetOriginalStringValue(Declarator decl, ArrayList loopQual)
		{
			var key = GetKey(decl, loopQual);
			var answer = OriginalValues[key];
			if (answer != null)
				return Convert.ToString(answer, CultureInfo.InvariantCulture);
			return null;
		}

		/// <summary>
		/// A stored string is parsed with the invariant culture and null gives null. Any other
		/// non-DateTime value, such as a decimal, makes the unboxing cast throw
		/// InvalidCastException.
		/// </summary>
		public override DateTime? GetDateValue(Declarator decl, ArrayList loopQualifier)
		{
			var key = GetKey(decl, loopQualifier);

			var val = _responseValues[key];
			if (val is string)
				return Convert.ToDateTime(val, CultureInfo.InvariantCulture);
			return (DateTime?)_responseValues[key];
		}

		public override void SetStringValue(Declarator decl, ArrayList loopQual, string val)
		{
			SetValue(decl, loopQual, val);
		}

		public override void SetDecimalValue(Declarator decl, ArrayList loopQual, decimal val)
		{
			SetValue(decl, loopQual, val);
		}

		public override void SetDateValue(Declarator decl, ArrayList loopQual, DateTime? val)
		{
			SetValue(decl, loopQual, val);
		}

		/// <summary>
		/// Stores the value boxed and unconverted; a null DateTime? or GeoPoint? is stored as null.
		/// </summary>
		private void SetValue<T>(Declarator decl, ArrayList loopQual, T val)
		{
			var key = GetKey(decl, loopQual);
			_responseValues[key] = val;
		}


		/// <summary>
		/// The "as" cast yields null both when the field is missing and when it holds something
		/// other than a DateTime.
		/// </summary>
		public override DateTime? InterviewStart
		{
			get { return _responseControlValues["interview_start"] as DateTime?; }
			set { UpdateControlValue("interview_start", value); }
		}

		public override DateTime? InterviewEnd
		{
			get { return _responseControlValues["interview_end"] as DateTime?; }
			set { UpdateControlValue("interview_end", value); }
		}

		/// <summary>
		/// Goes through text: stored 42 or "42" gives 42, while "" or "null" gives null. Text that
		/// is not an integer, such as a stored decimal 3.5 ("3.5"), makes int.Parse throw
		/// FormatException.
		/// </summary>
		public override int? GetControlValueAsInt(string field)
		{
			var result = _responseControlValues[field];
			if (result != null)
			{
				var val = Convert.ToString(result, CultureInfo.InvariantCulture);
				if (val.Length > 0 && val != "null")
					return int.Parse(val, CultureInfo.InvariantCulture);
			}

			return null;
		}

		public override void SetFirstQuestionOnLastPageDisplayed(string questionId)
		{
			SetControlValue("first_question_on_last_page_displayed", questionId);
		}

		public override int? GetSurveyPackageVersion()
		{
			return GetControlValueAsInt(ColumnDefinitions.response_control.surveypackage_version.Name);
		}

		public override void SetSurveyPackageVersion(int version)
		{
			SetControlValue(ColumnDefinitions.response_control.surveypackage_version.Name, version);
		}

		/// <summary>
		/// Channels build up as bit flags over visits. With a stored 1 and channels 2, the field
		/// becomes 1 | 2 = 3; a missing field just takes the new value.
		/// </summary>
		public override void SetRespondentEnvironment(SurveyChannels channels, IFormInfo formInfo)
		{
			var channelValue = GetControlValueAsInt(ColumnDefinitions.response_control.channels.Name);
			if (channelValue == null)
				SetControlValue(ColumnDefinitions.response_control.channels.Name, (int)channels);
			else
			{
				channelValue = GetControlValueAsInt(ColumnDefinitions.response_control.channels.Name);
				SetControlValue(ColumnDefinitions.response_control.channels.Name, channelValue.Value | (int)channels);
			}
			var context = RuntimeContextProvider.CurrentContext;
			// Because && binds tighter than ||, the last channel, device type and rendering mode
			// are written in in-memory mode, at DbVersion 49 or more with the optimized format, or
			// at DbVersion 150 or more without it.
			if (DatabaseProviderMode.Instance.IsInMemoryMode(context.RequestInfo.SurveyExecutionMode) || context.DbVersion >= 49 && context.SurveyInfo.OptimizedDatabaseFormat || context.DbVersion >= 150 && !context.SurveyInfo.OptimizedDatabaseFormat)
			{
				SetControlValue(ColumnDefinitions.response_control.lastchannel.Name, (int)channels);
				SetControlValue(ColumnDefinitions.response_control.lastdevicetype.Name, (int)formInfo.DeviceInfo.DeviceType);
				SetControlValue(ColumnDefinitions.response_control.lastrenderingmode.Name, (int)formInfo.SurveyPageRenderingMode);
			}
		}

		public override string GetControlValueAsString(string field)
		{
			var res = _responseControlValues[field];
			if (res == null)
				return null;
			return Convert.ToString(res, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Convert.ToBoolean takes true or false text and numbers (non-zero is true); other text
		/// throws FormatException.
		/// </summary>
		public override bool? GetControlValueAsBool(string field)
		{
			var res = _responseControlValues[field];
			if (res == null)
				return null;
			return Convert.ToBoolean(res, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Returns null unless the field holds a DateTime.
		/// </summary>
		public override DateTime? GetControlValueAsDateTime(string field)
		{
			return _responseControlValues[field] as DateTime?;
		}

		public override string GetStartPageContext()
		{
			// A missing context reads as an empty string, never null.
			return GetControlValueAsString(StartPageContextField) ?? "";
		}

		public override void SetStartPageContext(string val)
		{
			SetControlValue(StartPageContextField, val);
		}

		public override void SetInterviewState(string state)
		{
			SetControlValue(ColumnDefinitions.response_control.interview_state.Name, state);
		}

		public override string GetInterviewState()
		{
			return GetControlValueAsString(ColumnDefinitions.response_control.interview_state.Name);
		}

		/// <summary>
		/// True only when the field is absent or holds null; any other stored value, even an empty
		/// string, counts as set.
		/// </summary>
		public override bool IsControlValueNull(string field)
		{
			return GetControlValueAsString(field) == null;
		}

		public override void SetControlValue(string field, int? val)
		{
			UpdateControlValue(field, val);
		}

		public override void SetControlValue(string field, string val)
		{
			UpdateControlValue(field, val);
		}

		public override void SetControlValue(string field, DateTime val)
		{
			UpdateControlValue(field, val);
		}

		public override void SetControlValue(string field, bool val)
		{
			UpdateControlValue(field, val);
		}

		/// <summary>
		/// The "last_touched" stamp uses local time and is written before the field. A call for
		/// "last_touched" itself therefore keeps the value it was given.
		/// </summary>
		private void UpdateControlValue(string field, object val)
		{
			_responseControlValues["last_touched"] = DateTime.Now;
			_responseControlValues[field] = val;
		}

		/// <summary>
		/// A response counts as new until a lastcomplete value is stored.
		/// </summary>
		public override bool IsNewResponse
		{
			get
			{
				return IsControlValueNull("lastcomplete");
			}
		}

		/// <summary>
		/// Compares local time with the stored lastcomplete: stored 10:00 and now 10:31 gives 31
		/// minutes, which is 30 or more, so true. A lastcomplete that is not a DateTime makes
		/// .Value throw InvalidOperationException.
		/// </summary>
		public override bool IsLastCompleteOverTimeThreshold
		{
			get
			{
				if (!IsControlValueNull("lastcomplete"))
				{
					var time = DateTime.Now - GetControlValueAsDateTime("lastcomplete").Value;
					if (time.TotalMinutes >= 30)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// determines keys ending with keySuffix and sets the value to null
		/// </summary>
		private void RemoveValuesBasedOnKeySuffix(string keySuffix)
		{
			// The keys are copied first because setting a value through the indexer changes the
			// Hashtable's version. Doing that while enumerating the live Keys would make the
			// enumerator throw.
			var keys = new ArrayList(_responseValues.Keys);
			for (int i = 0; i < keys.Count; i++)
			{
				var key = (string)keys[i];
				// Ordinal, case-sensitive comparison of the key's end.
				if (key.EndsWith(keySuffix, StringComparison.Ordinal))
				{
					_responseValues[key] = null;
					Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Key={0} nullified from ResponseValues based on keySuffix={1}", key, keySuffix));
				}
			}
		}

		/// <summary>
		/// Treats every domain member of the loop declarator as masked, so all of the loop's
		/// iterations are cleared.
		/// </summary>
		public override void ClearLoopStatementIterations(LoopStmt loopStatement, ArrayList loopContext)
		{
			var ids = new List<string>();
			foreach (DomainMember member in ((Declarator)loopStatement.Decl).Domain.Members)
			{
				ids.Add(member.Ident);
			}
			DeleteMaskedLoopIterations(loopStatement, loopContext, ids);
		}

		public override void DeleteMaskedLoopIterations(LoopStmt loopStatement, ArrayList loopContext, ICollection maskedIds)
		{
			// With no context the suffix is ",L" and id 3 gives ",L=3". With an outer loop O whose
			// current value is 2, it gives ",O=2,L=3".
			var loopSuffix = GetLoopKeySuffix(loopStatement, loopContext);
			foreach (string id in maskedIds)
			{
				var keySuffix = string.Format(CultureInfo.InvariantCulture, "{0}={1}", loopSuffix, id);
				RemoveValuesBasedOnKeySuffix(keySuffix);
			}
		}

		/// <summary>
		/// Each enclosing loop adds ",ident=value", using its current answer read with no
		/// qualifier, and the result ends in "," plus this loop's identifier.
		/// </summary>
		private string GetLoopKeySuffix(LoopStmt loopStatement, ArrayList loopContext)
		{
			StringBuilder contextSuffix = new StringBuilder("");
			if (loopContext != null)
			{
				foreach (LoopStmt loopInContext in loopContext)
				{
					var ident = ((Declarator)loopInContext.Decl).Ident;
					var val = GetStringValue((Declarator)loopInContext.Decl, null);
					contextSuffix.AppendFormat(CultureInfo.InvariantCulture, ",{0}={1}", ident, val);
				}
			}

			return string.Format("{0},{1}", contextSuffix, ((Declarator)loopStatement.Decl).Ident);
		}


		/// <summary>
		/// Counts distinct numeric iteration ids found in the answer keys.
		/// </summary>
		public override int GetNumberOfLoopIterations(LoopStmt loopStatement, ArrayList loopContext)
		{
			return GetLoopIterationsIds(loopStatement, loopContext).Count;
		}

		/// <summary>
		/// Stamps last_touched with the current time. Returns true only when live_quota_state holds
		/// a value convertible to true; a missing value gives false.
		/// </summary>
		public override bool UpdateLastTouchedAndGetLiveQuotaStateDirectly()
		{
			UpdateControlValue(ColumnDefinitions.response_control.last_touched.Name, DateTime.Now);
			return GetControlValueAsBool(ColumnDefinitions.response_control.live_quota_state.Name) == true;
		}

		/// <summary>
		/// Returns -1 when no iteration exists, otherwise the largest id, so ids {1, 4, 2} give 4.
		/// </summary>
		public override int GetMaxAutoIncrementValue(LoopStmt loopStatement, ArrayList loopContext)
		{
			var ids = GetLoopIterationsIds(loopStatement, loopContext);

			if (ids.Count == 0)
			{
				return -1;
			}
			return ids.Max();
		}

		private HashSet<int> GetLoopIterationsIds(LoopStmt loopStatement, ArrayList loopContext)
		{
			var result = new HashSet<int>();
			// The suffix goes into the pattern unescaped and is matched ignoring case; only an
			// all-digit id at the very end of a key is taken. A key ending ",L=12" yields 12, and
			// a digit run beyond the int range is skipped by TryParse.
			var regex = new Regex(GetLoopKeySuffix(loopStatement, loopContext) + @"=(?<val>\d+)$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			foreach (string key in _responseValues.Keys)
			{
				var regexResult = regex.Match(key);
				if (regexResult.Success && int.TryParse(regexResult.Groups["val"].Value, out var iterationId))
				{
					result.Add(iterationId);
				}
			}
			return result;
		}

		/// <summary>
		/// A stored empty string gives null, other text goes through GeoPoint.ParseString, and any
		/// other value is unboxed directly.
		/// </summary>
		public override GeoPoint? GetGeolocationValue(Declarator decl, ArrayList loopQualifier)
		{
			var key = GetKey(decl, loopQualifier);

			var val = _responseValues[key];
			if (val is string)
				return string.IsNullOrEmpty(val.ToString()) ? null : (GeoPoint?)GeoPoint.ParseString(val.ToString());
			return (GeoPoint?)_responseValues[key];
		}

		public override void SetGeolocationValue(Declarator decl, ArrayList loopQualifier, GeoPoint? geoPoint)
		{
			SetValue(decl, loopQualifier, geoPoint);
		}

		public override bool ResponseControlRowCreated
		{
			// True exactly while no DateTime interview_start is stored.
			get { return InterviewStart == null; }
		}

		public override List<string> GetSelectedSearchableMultiAnswers(string questionId, Declarator questionDeclarator, ArrayList loopQual)
		{
			var context = RuntimeContextProvider.CurrentContext;
			var listCodes = new List<string>();
			// Legacy search requests read selections from the posted form. A key like "Q5_12"
			// posted as "1" contributes "12". The regex is unanchored, so a key only needs to
			// contain the question id, "_" and word characters.
			if (context.RequestInfo.IsLegacyDynamicListSearchRequest)
			{
				var regex = new Regex(questionId + @"_(\w+)");
				foreach (string ident in context.RequestInfo.RequestForm.AllKeys)
				{
					var match = regex.Match(ident);
					if (match.Success && context.RequestInfo.RequestForm[ident] == "1")
					{
						listCodes.Add(match.Groups[1].Value);
					}
				}
			}
			else
			{
				// Otherwise the stored answers decide: each declarator holding "1" contributes its
				// identifier with every "questionId_" removed.
				var question = context.GetQuestionStmt(questionId);
				foreach (VarCol varCol in question.VarCols)
					foreach (Declarator decl in varCol.Decls)
						if (GetStringValue(decl, loopQual) == "1")
							listCodes.Add(decl.Ident.Replace(questionId + "_", string.Empty));
			}

			return listCodes;
		}
	}
}
