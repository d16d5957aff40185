/*
 * Represents a yes/no item backed by one declarator. It is truthy unless get() is null, empty or
 * "0". In codebook display it shows the raw value. Otherwise it shows the declarator's label, with
 * the NOT resource in front when the value is "0", or the no-response text when the value is null.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	public class ExprObjDichotomy : ExprObj
	{
		#region Properties

		public override bool DICHOTOMY
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region constructors

        public ExprObjDichotomy(Declarator decl) : base(decl)
		{
		}


        public ExprObjDichotomy(Declarator decl, System.Collections.ArrayList loopQual)
            : base(decl, loopQual)
        {
        }

		#endregion

		#region methods

		public override bool toBoolean()
		{
			string x = get();
		    // "0", empty and null are false.
		    return (x != null && !x.Equals("0") && x.Length > 0);
		}

		public override string ToString()
		{
            IRuntimeContext ctx = RuntimeContextProvider.CurrentContext;
			string sval = this.get();
            if (ctx.DisplayContext == DisplayContext.CodeBook)
			{
				return sval;
			}
			if (sval != null)
			{
                // E.g. "0" gives "<NOT> <label>", while "1" gives the label alone; an empty value
                // also gives the label alone even though toBoolean is false for it.
                return (sval.Equals("0") ? ctx.GetResource("NOT").get(ctx.RespondentLangId) + " " : "")
                    + Decl.Label.get(ctx.RespondentLangId);
			}
			return GetNoResponseString();
		}

		public override string getType()
		{
			return "DICHOTOMY";
		}

		#endregion
	}
}
