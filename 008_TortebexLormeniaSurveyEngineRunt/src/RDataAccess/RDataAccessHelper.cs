/*
 * Escapes and restores the characters that would break a tab-separated line, and builds response
 * field IDs from declarators.
 */
using System;
using System.Diagnostics;
using Tortebex.Lormenia.Core.Common.SurveyEngine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess 
{
	public sealed class RDataAccessHelper
	{
		[DebuggerStepThrough]
		private RDataAccessHelper() {}

		/// <summary>
		/// Percent is escaped first so the percent signs added by later escapes are not escaped
		/// again; Decode undoes the steps in reverse order. Example: a literal %009; becomes
		/// %037;009; and decodes back to %009;, not a tab.
		/// </summary>
		public static string Encode(string input)
		{
			return input.Replace("%", "%037;").
				Replace("\t", "%009;").
				Replace("\n", "%010;").
				Replace("\r", "%013;");
		}

		public static string Decode(string input)
		{
			return input.Replace("%013;", "\r").
				Replace("%010;", "\n").
				Replace("%009;", "\t").
				Replace("%037;", "%");
		}

		public static string GetIdFromDeclarator(Declarator decl, System.Collections.ArrayList loopQualifier)
		{
			string tableId;
			if (decl is MappedDeclarator)
			{
				// For a mapped declarator the ID is the table ID, an underscore, then the
				// identifier with every occurrence of the target DB field removed.
				tableId = decl.TableId+"_"+decl.Ident.Replace(((MappedDeclarator)decl).TargetDBField, "");
			}
			else
			{
				tableId=decl.TableId.ToString();
			}

			return ResponseField.GetResponseFieldId(decl.IsVariable, tableId, decl.LoopIdents, loopQualifier);
		}

	}
}
