/*
 * Holds the details of one rejected or altered stored value and sends a warning message about it
 * to the survey's error recipient. SendWarningMessage reads the project id, the respondent and the
 * current loop qualifier from RuntimeContextProvider.CurrentContext, so it needs a live runtime
 * context. It composes the subject and body with the static helpers, which map the warning type
 * and enforcement source to fixed text, and hands both to MessageSender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public class WarningMessageSender
	{
		private readonly Declarator decl;
		private readonly string val;
		private readonly ArrayList loopQualifier;
		private readonly ConstraintEnforcementType constraintEnforcementType;
		private readonly String scriptNode;

		private readonly SurveyInfo surveyInfo;

		public WarningMessageSender(Declarator decl, string val, ArrayList loopQualifier, ConstraintEnforcementType constraintEnforcementType, String scriptNode, SurveyInfo surveyInfo)
		{
			this.decl = decl;
			this.val = val;
			this.loopQualifier = loopQualifier;
			this.constraintEnforcementType = constraintEnforcementType;
			this.scriptNode = scriptNode;
			this.surveyInfo = surveyInfo;
		}

		#region Properties
		public Declarator Declarator
		{
			get { return decl; }
		}
		public string Value
		{
			get { return val; }
		}
		#endregion

		internal void SendWarningMessage(WarningMessageType warningMessageType)
		{
			var projectId = RuntimeContextProvider.CurrentContext.RequestInfo.ProjectId;
			string loopQualified = null;
			// The loop string is built only when the qualifier has entries. A null LoopIdents on
			// the declarator is replaced with an empty list, which yields pairs with empty names.
			if (loopQualifier != null && loopQualifier.Count > 0)
			{
				loopQualified = GetQualifiedLoopString(decl.LoopIdents ?? new ArrayList(), loopQualifier);
			}
			MessageSender.SendMessage(
				GetWarningEmailSubject(projectId, surveyInfo.Name, constraintEnforcementType, warningMessageType), 
				surveyInfo.ErrorRecipient,
				GetWarningEmailBody(projectId, surveyInfo.Name, RuntimeContextProvider.CurrentContext.Respondent.RespondentId, decl.Ident, val, constraintEnforcementType, warningMessageType, scriptNode, RuntimeContextProvider.CurrentContext.CurrentLoopQualifier, loopQualified));
		}

		/// <summary>
		/// e.g. Script with Truncate for project p1 named S gives "Survey engine scripted data
		/// truncation warning in p1 S"; any other source drops the word scripted.
		/// </summary>
		internal static string GetWarningEmailSubject(string projectId, string projectName, ConstraintEnforcementType constraintEnforcementType, WarningMessageType warningMessageType)
		{
			return String.Format(
				"Survey engine {0}{1} warning in {2} {3}",
				constraintEnforcementType == ConstraintEnforcementType.Script ? "scripted " : "", GetWarningDataType(warningMessageType), projectId, projectName);
		}

		/// <summary>
		/// Any type other than Truncate and the two unknown-precode types, including both numeric
		/// types, falls through to invalid numeric data.
		/// </summary>
		private static string GetWarningDataType(WarningMessageType warningMessageType)
		{
			if (warningMessageType == WarningMessageType.Truncate)
			{
				return "data truncation";
			}
			if (warningMessageType == WarningMessageType.UnknownPrecodeUpdateSuccessful || warningMessageType == WarningMessageType.UnknownPrecodeReturnNull)
			{
				return "invalid code data";
			}
			return "invalid numeric data";
		}

		/// <summary>
		/// Layout: date, project, respondent and question, then a Code line only for
		/// UnknownPrecodeReturnNull and a Value line otherwise, then Source or Script ID, optional
		/// loop lines, a blank line and the description. Null loop arguments format as empty text,
		/// and the date is local time in the invariant culture.
		/// </summary>
		internal static string GetWarningEmailBody(string projectId, string projectName, int? respondentId, string questionId, string precode, ConstraintEnforcementType constraintEnforcementType, WarningMessageType warningMessageType, string scriptNode, string loopContext, string qualifiedLoop)
		{
			return String.Format("Date: {0}\nProject: {1} {2}\nRespondent: {3}\nQuestion: {4}\n" +
				"{5}: {6}\n{7}{9}{10}\n\n{8}",
				DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture), projectId, projectName, respondentId, questionId,
				warningMessageType == WarningMessageType.UnknownPrecodeReturnNull ? "Code" : "Value",
				precode, scriptNode == null ? ("Source: " + GetSource(constraintEnforcementType)) : ("Script ID: " + scriptNode), GetDescriptiveText(constraintEnforcementType, warningMessageType),
                string.IsNullOrEmpty(loopContext) ? null : "\nLoop context: " + loopContext,
                string.IsNullOrEmpty(qualifiedLoop) ? null : "\nQualified loop context: " + qualifiedLoop);
		}

		/// <summary>
		/// Only the opening article depends on the source; UnknownPrecodeReturnNull and any
		/// unlisted type get the final not-stored invalid code text.
		/// </summary>
		private static String GetDescriptiveText(ConstraintEnforcementType constraintEnforcementType, WarningMessageType warningMessageType)
		{
			String source = constraintEnforcementType == ConstraintEnforcementType.Script ? "A scripted" : "An";
			if (warningMessageType == WarningMessageType.Truncate)
			{
				return String.Format("{0} attempt to store this oversized value has occurred. The data has been truncated to fit the space available and the interview has continued. If this is unexpected please check your survey.", source);
			}
			else if (warningMessageType == WarningMessageType.NotNumericReturnNull)
			{
				return String.Format("{0} attempt to store an invald numeric value has occurred. The value is not a number. The data has not been stored but the interview has continued. If this is unexpected please check your survey.", source);
			}
			else if (warningMessageType == WarningMessageType.NumericPrecisionErrorReturnNull)
			{
				return String.Format("{0} attempt to store an invald numeric value has occurred. The numeric value did not comply with the total number of digits/decimal places. The data has not been stored but the interview has continued. If this is unexpected please check your survey.", source);
			}
			else if (warningMessageType == WarningMessageType.UnknownPrecodeUpdateSuccessful)
			{
				return String.Format("{0} attempt to store this invalid code has occurred. However, the data was successfully stored and the interview has continued. If this is unexpected please check your survey.", source);
			}
			return String.Format("{0} attempt to store this invalid code has occurred. The data has not been stored but the interview has continued. If this is unexpected please check your survey.", source);
		}

		/// <summary>
		/// Any value without a case returns Unknown.
		/// </summary>
		private static String GetSource(ConstraintEnforcementType constraintEnforcementType)
		{
			switch (constraintEnforcementType)
			{
				case ConstraintEnforcementType.Background: return "Background";
				case ConstraintEnforcementType.Professional: return "Professional or Standard Panel";
				case ConstraintEnforcementType.Panel: return "Panel";
				case ConstraintEnforcementType.Script: return "Script";
			}
			return "Unknown";
		}

		/// <summary>
		/// Pairs each qualifier entry with the loop ident at the same index, separated by commas; a
		/// missing ident leaves the name empty, e.g. idents [L1] and qualifiers [a, b] give
		/// L1=a,=b. Extra idents are ignored.
		/// </summary>
		private static string GetQualifiedLoopString(IList loopIdents, IList loopQualifier)
		{
			if (loopIdents == null)
				throw new ArgumentNullException("loopIdents");

			if (loopQualifier == null)
				throw new ArgumentNullException("loopQualifier");

			string loopQualified = "";

			for (int i = 0; i < loopQualifier.Count; i++)
			{
				if (i > 0)
				{
					loopQualified = string.Concat(loopQualified, ",");
				}
				if (loopIdents.Count > i) {
					loopQualified = string.Concat(loopQualified, loopIdents[i]);
				}
				loopQualified = string.Concat(loopQualified, "=", loopQualifier[i]);
			}
			return loopQualified;
		}

	}
}
