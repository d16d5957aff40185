#region snip from manual

/*
 * Using placeholders to place variables in the translatable texts
 * In texts which should be translatable, but into which a variable should be inserted, the tildes (~), which normally appear as hyperlinks, should be used. 
 * For example, the text “To continue this survey, go to ~LINK_REFERENCE~.” would result in a respondent seeing a hyperlink, “LINK_REFERENCE” which could then be translated to say “Weiterfahren in die Befragung, gehen Sie bitte zu <<Link cod>> weiter.”

 */

#endregion
using System;
using System.Collections;
using System.Collections.Generic;

using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;


namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// String processing class. Implements placeholders substitution.
	/// </summary>
	[Serializable]
	public class XlatStr
	{

		readonly ArrayList elements = new ArrayList();

        [NonSerialized]
        readonly List<int> _codeFragments = new List<int>();
		
		public XlatStr(string text, IScriptCodeContext context) : this(text, context, false)
		{
		}

		/// <summary>
		/// Adds text and translations from text possibly containing placeholders. Possibly to "append" something to translatable string later.
		/// </summary>
		/// <param name="text">String possibly containing placeholders in ~...~ format</param>
		/// <param name="context">context where text where found, to allow code fragments substitutions to be registered in</param>
		/// <param name="skipError">throw expception or skip it if code inside ~ ~ causes problems</param>
		public XlatStr(string text, IScriptCodeContext context, bool skipError)
		{
			// A null text leaves both the element list and the fragment list empty, so ToString
			// gives an empty string.
			if (text == null)
				return;

			bool isTranslatable = false;

			// Text is split on '^', so pieces take turns: even indexes are literal text and odd
			// ones are script expressions. For example, "a^x^b" gives "a", the expression x, then
			// "b".
			string[] arrStr = text.Split('^');
			for (int i = 0, count = arrStr.Length; i < count; i ++)
			{
				string str = arrStr[i];
				if (isTranslatable)
				{
                    // An expression is only recorded when a current statement exists; if there is
                    // none, the piece is dropped and adds nothing to the output.
                    if (context.CurrentStatement != null)
                    {
                        int frgId = context.AddScriptCodeFragment(new CodeFragment(context.CurrentNodeId, context.CurrentObjectId, context.ScriptType, true), str, context.ScopeVariable);
                        context.CurrentStatement.AddReferences(context.GetReferenceVariables(str));
                      
                        elements.Add(new XlatStrExpr(str, frgId, skipError));
                        _codeFragments.Add(frgId);
                    }
				}
				else
				{
                    // Empty literal pieces, such as the one before a leading '^', are not kept.
                    if (!string.IsNullOrEmpty(str))
					elements.Add(str);
				}

				// The flag flips on every piece, whether it was kept or not, so the
				// literal/expression alternation stays in step.
				isTranslatable = !isTranslatable;
			}


		}

        public List<int> CodeFragments
        {
            get { return _codeFragments; }
        }

		/// <summary>
		/// Gets ordered, possibly nested set of texts to append/insert to each translation. If nested and arbitrary object is not XlatStr - escapes it and appends to string, if XlatStr, calls it's substitution
		/// </summary>
		public ArrayList Elements
		{
			get { return elements; }
		}

		/// <summary>
		/// Gets translated and with placeholders substituted text
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (object elt in elements)
			{
				sb.Append(elt);
			}
			return sb.ToString();
		}

	}

    [Serializable]
    public class XlatStrExpr
    {
        int expressionFragmentId;
        string expr;
        private bool skipError;

        public XlatStrExpr(string expression, int expressionId, bool skipError)
        {
            expr = expression;
            expressionFragmentId = expressionId;
            this.skipError = skipError;
        }

        public override string ToString()
        {
            var runtimeContext = RuntimeContextProvider.CurrentContext;
            DisplayContext oldDisplayContext = runtimeContext.DisplayContext;

            try
            {

                // The display context is switched to XLAT only while the fragment runs; the
                // finally block always puts back the previous value, even when the fragment
                // throws.
                runtimeContext.DisplayContext = DisplayContext.XLAT;

                var result = (string)(runtimeContext.RunFragment(expressionFragmentId, "string"));

                // When the global HtmlEncode setting is on, the result is returned as is; the
                // survey's own piping-encode setting is only used when it is off.
                if (LormeniaCfgSettings.HtmlEncode)
                {
                    return result;
                }
                else
                    return (runtimeContext.SurveyInfo.HtmlEncodePipingExpressions ? HttpUtil.HtmlEncode(result) : result);
            }
            catch (Exception e)
            {
                // With skipError set, every failure, including a user code error, turns into an
                // empty string.
                if (skipError)
                {
                    return String.Empty;
                }

                if (e is LoopQualifierException)
                {
                    throw new LoopQualifierException(ExceptionResourceReader.GetExceptionText("XLAT_STR_EXPR_FAILED_TO_QUALIFY_EXPR", expr, e.Message), e);
                }
                if (e is UserCodeException)
                {
                    // User code exceptions are rethrown unwrapped so that their original type and
                    // stack reach the caller.
                    throw;
                }

                throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("XLAT_STR_EXPR_ERROR_IN_TEXTSUBSTITUTION", expr, e.Message), e);
            }
            finally
            {
                runtimeContext.DisplayContext = oldDisplayContext; //restore orig display context
            }
        }
    }
}
