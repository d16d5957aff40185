/*
 * Wraps a single-choice coded answer, whose value is the text of the chosen code, so membership
 * and set operations treat it as a set holding at most that one code. Labels are found by matching
 * the answer against the domain member idents. The label for the current answer is cached until
 * set(string) clears it. The domain code and label lists skip group headers when subheaders are in
 * use. Like the other list methods, they are rebuilt on every call while a mask is active.
 */
using System;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	public class ExprObjCoded : ExprObj
	{
		#region variables

		private string m_valueLabel;
        private SurveyArrayList m_domainValues;
        private SurveyArrayList m_domainLabels;

		#endregion

		#region Properties

		public override bool CODED
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region constructors

        public ExprObjCoded(Declarator decl) : base(decl)
		{
		}

        public ExprObjCoded(Declarator decl, System.Collections.ArrayList loopQual) : base(decl, loopQual)
        {
        }

		#endregion

		#region methods

		public override string value()
		{
			return get();
		}

		public override string set(string val)
		{
            // Variables and recoded variables reject writes through this overload.
            if (Decl.IsVariable || Decl.IsRecodedVariable)
            {
                throw new NotSupportedException(String.Format(NumberFormat, "{0} {1} does not support set(string sval)", getType(), Decl.Ident));
            }

            string retVal = base.set(val);

            // Dropping the cached label makes the next valueLabel() call look up the label for the
            // newly written code.
            m_valueLabel = null;

            return retVal;
		}

        public override string valueLabel()
        {
            return m_valueLabel ?? (m_valueLabel = valueLabel(RuntimeContextProvider.CurrentContext.RespondentLangId));
        }

		public override string valueLabel(int languageId)
		{
			string label = null;
			string response = RuntimeContextProvider.CurrentContext.GetResponse(Decl, LoopQualifier);
			if (response != null)
			{
				foreach (DomainMember code in Decl.Domain.Members)
				{
					if (response.Equals(code.Ident))
					{
						label = ((LangObj)code.Value).get(languageId);
						break;
					}
				}
			}
			else
			{
				label = GetNoResponseString(languageId);
			}
			return label;
		}

        public override SurveyArrayList domainValues()
        {
            Domain d            = Decl.Domain;
            PushContext();

            if (m_domainValues == null || d.Dir.MaskId > 0)
            {
                bool useSubHeaders    = d.Dir.UseSubHeaders;

                m_domainValues        = new SurveyArrayList();
                // When UseSubHeaders is set, group header entries are left out; when it is not,
                // every entry is kept, headers included.
                foreach (DirEnt ent in d.Dir.CalculatedOrder.Cast<DirEnt>().Where(dirent => !useSubHeaders || !dirent.IsGroupHeader))
                {
                    m_domainValues.Add(d.Members[ent.Index].Ident);
                }
            }

            PopContext();
            return m_domainValues;
        }

        public override SurveyArrayList domainLabels()
		{
			PushContext();
            Domain d = this.Decl.Domain;
            
            if(m_domainLabels == null || d.Dir.MaskId > 0)
			{
                bool useSubHeaders      = d.Dir.UseSubHeaders;

                m_domainLabels          = new SurveyArrayList();
                foreach (DirEnt ent in d.Dir.CalculatedOrder.Cast<DirEnt>().Where(dirent => !useSubHeaders || !dirent.IsGroupHeader))
                {
                    m_domainLabels.Add(((LangObj)d.Members[ent.Index].Value).get(RuntimeContextProvider.CurrentContext.RespondentLangId));
                }
			}

			PopContext();
			return m_domainLabels;
		}

		public override bool inc(string mem)
		{
			// True only when the object is truthy and its value matches mem exactly, e.g. value
			// "3" gives inc("3") true and inc("03") false.
			return mem != null && toBoolean() && mem.Equals(value());
		}

		public override bool any(params string[] mems)
		{
            // Stops at the first match; an empty mems array gives false.
            foreach (string mem in mems)
			{
				if (inc(mem))
				{
					return true;
				}
			}
			return false;
		}

		public override bool none(params string[] mems)
		{
            // An empty mems array gives true, because no member is found.
            foreach (string mem in mems)
			{
				if (inc(mem))
				{
					return false;
				}
			}
			return true;
		}

		public override SurveyArrayList members()
		{
			SurveyArrayList list = new SurveyArrayList();
			// An empty answer gives an empty list; otherwise the list holds the single code.
			if (toBoolean())
			{
				list.Add(value());
			}
			return list;
		}

		public override ISet union(ISet r)
		{
			Set list = new Set();
			if (toBoolean())
			{
				list.add(get());
				return list.union(r);
			}
			// An empty answer returns r itself rather than a new set.
			return r;
		}

		public override ISet isect(ISet r)
		{
			Set list = new Set();
			if (toBoolean())
			{
				list.add(get());
				return list.isect(r);
			}
			// An empty answer gives a new empty set, the same result diff gives below.
			return list;
		}

		public override ISet diff(ISet r)
		{
			Set list = new Set();
			if (toBoolean())
			{
				list.add(get());
				return list.diff(r);
			}
			return list;
		}

		public override int size()
		{
			return !toBoolean() ? 0 : 1;
		}

		public override String ToString()
		{
			// Codebook display shows the raw code; every other display context shows the cached
			// label in the respondent's language.
			return (RuntimeContextProvider.CurrentContext.DisplayContext != DisplayContext.CodeBook)
			       	? valueLabel()
			       	: get();
		}       

		public override string getType()
		{
			return "CODED";
		}

		#endregion
	}
}
