/*
 * Wraps a boolean survey answer as a script object. It reads the answer's text from the current
 * runtime context once and caches it until one of the set overloads clears that cache. The number,
 * boolean and text views all derive from the cached text: toNumber parses it, toBoolean treats any
 * nonzero number as true, and get returns the integer form. The label for the current answer and
 * the domain code and label lists come from the declarator's domain members. The domain lists are
 * rebuilt while a mask is active.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	public class ExprObjBool : ExprObj
	{
		#region variables

		private string _label;
		private SurveyArrayList _codes;
		private SurveyArrayList _labels;

		#endregion

        #region constructors

        public ExprObjBool(Declarator decl) : base(decl)
		{
		}

        public ExprObjBool(Declarator decl, System.Collections.ArrayList loopQual) : base(decl, loopQual)
        {
        }

		#endregion

		#region Properties

		public override bool BOOL
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region methods

		public override string getType()
		{
			return "BOOL";
		}

        /// <summary>
        /// Cached answer text, filled by value() on its first call and reused until a set overload
        /// clears m_valueCached; a null answer is cached too.
        /// </summary>
        private string m_value;
        private bool   m_valueCached;

		public override string value()
		{
            if (!m_valueCached)
            {
                m_value        = RuntimeContextProvider.CurrentContext.GetResponse(Decl, LoopQualifier);
                m_valueCached  = true;
            }

            return m_value;
		}

		public override string get()
		{
			return toInt().ToString();
		}

        public override string set(object sval)
        {
            // Clearing the flag makes the next value() read the answer from the context again
            // instead of returning the text cached before the write.
            m_valueCached = false;

            return base.set(sval);
        }

        public override string set(string sval)
        {
            m_valueCached = false;

            return base.set(sval);
        }

		public override bool toBoolean()
		{
			double n = toNumber();
			// A missing or unparseable answer gives NaN and so false; otherwise Convert.ToBoolean
			// is true for any nonzero double, e.g. "2" gives 2.0 and true, "0" gives false.
			return !Double.IsNaN(n) && Convert.ToBoolean(n);
		}

		public override string ToString()
		{
			return toBoolean() ? Boolean.TrueString : Boolean.FalseString;
		}

		public override double toNumber()
		{
			try
			{
				string v = value();
				// A parse failure such as "abc" throws inside the try, so it ends in the NaN
				// return below instead of escaping.
				return v != null ? Double.Parse(v, NumberFormat) : Double.NaN;
			}
			catch
			{
			}
			return Double.NaN;
		}

		public override string valueLabel()
		{
            // Computed once in the respondent's language and reused on later calls; the set
            // overloads do not reset _label.
            return _label ?? (_label = valueLabel(RuntimeContextProvider.CurrentContext.RespondentLangId));
		}

		public override string valueLabel(int languageId)
		{
			string label = null;
			// Reads the answer straight from the context, not through the value() cache.
			string response = RuntimeContextProvider.CurrentContext.GetResponse(Decl, LoopQualifier);
			if (response != null)
			{
				// Linear search by Ident; if no member matches the answer, the label stays null,
				// while a null answer gives the no-response text instead.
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
            Domain d = Decl.Domain;
		    
            PushContext();
		    
            // The list is reused until a mask is active (MaskId > 0); while masked, it is rebuilt
            // on every call from the calculated order.
            if (_codes == null || d.Dir.MaskId > 0)
			{
                _codes = new SurveyArrayList();
                foreach (DirEnt ent in d.Dir.CalculatedOrder)
                {
                    _codes.Add(d.Members[ent.Index].Ident);
                }
			}

			PopContext();
			
            return _codes;
		}

		public override SurveyArrayList domainLabels()
		{
		    PushContext();
            
            Domain d = Decl.Domain;

            if(_labels == null || d.Dir.MaskId > 0)
			{
                _labels = new SurveyArrayList();
                foreach (DirEnt ent in d.Dir.CalculatedOrder)
				{
					_labels.Add(((LangObj)d.Members[ent.Index].Value).get(RuntimeContextProvider.CurrentContext.RespondentLangId));
				}
			}

			PopContext();
			return _labels;
		}

		#endregion
	}
}
