/*
 * Models a multi-choice answer as one sub-object per domain member. Each sub-object is fetched
 * lazily from the runtime context under the name "<ident>_<member ident>" and cached in a
 * hashtable. The selection is derived rather than stored: categories lists the members whose
 * sub-object is truthy, in calculated order, or returns MemberList when that is set. size,
 * toBoolean, toSet and the set operations all build on categories. Writes go through set(object),
 * which hands the value to the context's SetCompound, or through SetValues, which first clears
 * every domain code and then sets the codes given. get, set(string) and toNumber throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Microsoft.JScript;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	public class ExprObjCompound : ExprObj
	{
		#region variables

		private SurveyArrayList m_domainLabels;
		private SurveyArrayList m_domainValues;
		private readonly Hashtable exprobjs;

		#endregion

		#region Properties

		public override bool COMPOUND
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region constructor

        public ExprObjCompound(Declarator decl) : this(decl, null)
		{
		}

        public ExprObjCompound(Declarator decl, System.Collections.ArrayList loopQual) : base(decl, loopQual)
        {
            DirEntCollection domainOrder    = Decl.Domain.Dir.StaticOrder;
            // The table is only sized from the static member count; it starts empty and is filled
            // on demand.
            exprobjs                        = new Hashtable(domainOrder.Count);
        }

		#endregion

		#region methods

        /// <summary>
        /// Only successful lookups are cached, so an unknown member or a null context result is
        /// tried again on each call and returns null.
        /// </summary>
        private ExprObj getExprObjOnDemand(string mem)
		{
            IRuntimeContext ctx = RuntimeContextProvider.CurrentContext;
            if (exprobjs[mem] == null)
			{
                DomainMember dm = Decl.Domain.GetMemberByName(mem);
                if (dm != null)
				{
                    ISet es = ctx.f(Decl.Ident + "_" + dm.Ident, LoopQualifier);
                    if (es != null)
					{
						exprobjs[mem] = es;
					}
				}
			}

			return (ExprObj)exprobjs[mem];
		}

		public override ExprObj getExprObj(string mem)
		{
			return getExprObjOnDemand(mem);
		}

		/// <summary>
		/// Returns the live cache, which holds only the members fetched so far.
		/// </summary>
		public override Hashtable getExprObjs()
		{
			return exprobjs;
		}

		public override bool toBoolean()
		{
			// Runs a full categories() pass, so it is true when at least one member's sub-object
			// is truthy.
			return size() > 0;
		}

		public override double toNumber()
		{
			throw new NotSupportedException(String.Format(NumberFormat, "{0} {1} does not support toNumber()", getType(), Decl.Ident));
		}

		public override string ToString()
		{
            IRuntimeContext ctx = RuntimeContextProvider.CurrentContext;
            
            if (ctx.DisplayContext == DisplayContext.CodeBook)
			{
                // Codebook display shows the selected member idents rather than labels.
                return categories().ToString();
			}

			SurveyArrayList listOfLabels = categoryLabels();
			StringBuilder sb = new StringBuilder("");

			// Joins the labels as a readable list, e.g. A, B, C gives "A, B and C": index 0 adds
			// ", ", index 1 (Count-2) adds the localized AND word, and the last label adds
			// nothing. Two labels give "A and B", one gives "A".
			for (int i = 0, till = listOfLabels.Count; i < till; i++)
			{
				string val = (string)listOfLabels[i];

				sb.Append(val);

				if ((i < listOfLabels.Count - 2))
				{
					sb.Append(", ");
				}
				if((i == listOfLabels.Count - 2))
				{
                    sb.Append(" " + ctx.GetResource("AND").get(ctx.RespondentLangId) + " ");
				}
			}
			string stringOfLabels = sb.ToString();
            // An empty selection shows the no-response text instead of an empty string.
            return string.IsNullOrEmpty(stringOfLabels) ? GetNoResponseString() : stringOfLabels;
		}

		public override SurveyArrayList values()
		{
			PushContext();
            
            SurveyArrayList list = new SurveyArrayList();

			Domain d = Decl.Domain;
            Dir dir = d.Dir;
            bool useSubHeaders = dir.UseSubHeaders;

            foreach (DirEnt de in dir.CalculatedOrder)
            {
                ExprObj exprObjValue;

                // With subheaders, header entries are skipped and members are found by
                // DomainIndex; without them, members are found by Index.
                if(useSubHeaders)
                {
                    if(de.IsGroupHeader)
                    {
                        continue;
                    }
                    exprObjValue = getExprObj(d.Members[de.DomainIndex].Ident);
                }
                else
                {
                    exprObjValue = getExprObj(d.Members[de.Index].Ident);
                }
				// Holds each member's raw value in calculated order, selected or not, so the list
				// is as long as the visible member count.
				list.Add(exprObjValue.get());
			}

			PopContext();
			return list;
		}



        /// <summary>
        /// When non-null, categories() returns these members as given instead of checking each
        /// sub-object.
        /// </summary>
        public override List<string> MemberList { get; set; }

		public override SurveyArrayList categories()
		{
            PushContext();
			SurveyArrayList list = new SurveyArrayList();
			Domain d = Decl.Domain;

            // Points the context's current question at this declarator while the sub-objects are
            // checked; the previous id is restored and the override cleared afterwards.
            string temp = RuntimeContextProvider.CurrentContext.CurrentQuestionId;
			RuntimeContextProvider.CurrentContext.CurrentQuestionId = Decl.Ident;
			RuntimeContextProvider.CurrentContext.CurrentQuestionIdOverride = Decl.Ident;

            if (MemberList == null)
            {
                Dir dir = d.Dir;
                bool useSubHeaders = dir.UseSubHeaders;
                foreach (DirEnt ent in dir.CalculatedOrder)
                {
                    string member;
                    if (useSubHeaders)
                    {
                        if (ent.IsGroupHeader)
                        {
                            continue;
                        }
                        member = d.Members[ent.DomainIndex].Ident;
                    }
                    else
                    {
                        member = d.Members[ent.Index].Ident;
                    }
                    // A member counts as selected when its sub-object is truthy.
                    if (getExprObj(member).toBoolean())
                    {
                        list.Add(member);
                    }
                }
            }
            else
            {
                MemberList.ForEach(member => list.Add(member));                
            }
			
            RuntimeContextProvider.CurrentContext.CurrentQuestionId = temp;
			RuntimeContextProvider.CurrentContext.CurrentQuestionIdOverride = null;
			PopContext();
			return list;
		}

		public override SurveyArrayList categoryLabels()
		{
			PushContext();
			SurveyArrayList list = new SurveyArrayList();
			Domain d = Decl.Domain;

            Dir dir = d.Dir;
            bool useSubHeaders = dir.UseSubHeaders;

            foreach (DirEnt ent in dir.CalculatedOrder)
            {
                // Header entries are skipped only when subheaders are on; members here are always
                // found by DomainIndex.
                if(useSubHeaders && ent.IsGroupHeader)
                {
                    continue;
                }
				string member = d.Members[ent.DomainIndex].Ident;
				ExprObj exprObjValue = getExprObj(member);
				if (exprObjValue.toBoolean())
				{
					list.Add(exprObjValue.label());
				}
			}
			PopContext();
			return list;
		}

		public override SurveyArrayList domainValues()
		{
		    PushContext();
            Domain d = Decl.Domain;
            Dir dir = d.Dir;
		    // Reused until a mask is active; while masked, it is rebuilt on every call.
		    if(m_domainValues == null || dir.MaskId > 0)
			{
			    m_domainValues          = new SurveyArrayList();

                bool useSubHeaders      = dir.UseSubHeaders;
                foreach (DirEnt ent in dir.CalculatedOrder)
                {
                    if(useSubHeaders && ent.IsGroupHeader)
                    {
                        continue;
                    }
                    string member       = d.Members[ent.DomainIndex].Ident;
                    
                    m_domainValues.Add(member);
                }
			}
			PopContext();
			return m_domainValues;
		}

		public override SurveyArrayList domainLabels()
		{
            PushContext();
			Domain d = Decl.Domain;
            Dir dir = d.Dir;
			if (m_domainLabels == null || dir.MaskId > 0)
			{
                m_domainLabels          = new SurveyArrayList();
                
                bool useSubHeaders      = dir.UseSubHeaders;
                foreach (DirEnt ent in dir.CalculatedOrder)
                {
                    if(useSubHeaders && ent.IsGroupHeader)
                    {
                        continue;
                    }
				    string member       = d.Members[ent.DomainIndex].Ident;
					// Unlike categoryLabels, this adds a label for every member, whether selected
					// or not.
					m_domainLabels.Add(getExprObj(member).label());
				}
			}
			PopContext();
			return m_domainLabels;
		}

		public override Set toSet()
		{
			Set list = new Set();
			IEnumerator it = categories().GetEnumerator();
			while (it.MoveNext())
			{
				list.add((string)it.Current);
			}
			return list;
		}

		/// <summary>
		/// An unknown member has no sub-object and so counts as not selected.
		/// </summary>
		public override bool inc(string mem)
		{
			return getExprObj(mem) != null && getExprObj(mem).toBoolean();
		}

		public override bool any(params string[] mems)
		{
            foreach (string mem in mems)
			{
				if (inc(mem))
				{
					return true;
				}
			}
			return false;
		}

		public override bool all(params string[] mems)
		{
			// An empty mems array gives true; any unselected member gives false at once.
			foreach (string mem in mems)
			{
				if (!inc(mem))
				{
					return false;
				}
			}
			return true;
		}

		public override bool none(params string[] mems)
		{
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
			return categories();
		}

		public override ISet union(ISet s)
		{
			return toSet().union(s);
		}

		public override ISet isect(ISet s)
		{
			return toSet().isect(s);
		}

		public override ISet diff(ISet s)
		{
			return toSet().diff(s);
		}

		public override int size()
		{
			return categories().Count;
		}

		public override string getType()
		{
			return "COMPOUND";
		}

        public override object this[string index]
        {
            get
            {
                return getExprObj(index);
            }
        }

        public override object item(string index)
        {
		    return getExprObj(index);
        }


		public override string get()
		{
			throw new NotSupportedException(String.Format(NumberFormat, "{0} {1} does not support get()", getType(), Decl.Ident));
		}

		public override string set(object sval)
		{
			// Accepts dictionaries, sets, lists, script arrays and other enumerables; any other
			// shape throws.
			if(sval is IDictionary || sval is ISet || sval is IJavascriptSet || sval is SurveyArrayList || sval is ArrayObject || sval is IEnumerable)
			{
                RuntimeContextProvider.CurrentContext.SetCompound(this, sval);
			}
			else
			{
				throw new NotSupportedException(String.Format(NumberFormat, "{0} {1} does not support set({2} sval)", getType(), Decl.Ident, sval.GetType().Name));
			}

            return null;
		}

		/// <summary>
		/// Clears first and then sets, so codes missing from obj end up unset. Keys outside the
		/// domain are ignored, e.g. domain 1,2,3 and input ["2","9"] leave 1 and 3 cleared, 2 set
		/// to "1", and 9 dropped.
		/// </summary>
		public void SetValues(object obj)
		{
		    IDictionary dictionary = GetDictionaryFromObject(obj);
		    SurveyArrayList domainItems = this.domainValues();

		    //clear all codes
            foreach (string code in domainItems)
            {
                getExprObj(code).set(null);
            }

		    //set new values
		    foreach(object code in dictionary.Keys)
		    {
                if(domainItems.Contains(code))
                {
                    getExprObj(code.ToString()).set(dictionary[code]);
                }
		    }
		}

        /// <summary>
        /// The order of the checks matters, since dictionaries, lists and script arrays are also
        /// enumerable and must be caught by their own branch first. Every non-dictionary shape maps
        /// each string item to "1" and drops non-string items. A repeated string makes the
        /// dictionary build throw ArgumentException.
        /// </summary>
        private static IDictionary GetDictionaryFromObject(object obj)
        {
            IDictionary dictionary = obj as IDictionary;

            if(dictionary != null)
            {
                return dictionary;
            }

            IDictionary<string, object> genericDictionary = obj as IDictionary<string, object>;

            if (genericDictionary != null)
            {
                // Copies the generic dictionary into a Dictionary<string, object>, which also
                // implements IDictionary.
                return genericDictionary.ToDictionary(k => k.Key, v => v.Value);
            }

            ISet set = obj as ISet;

            if(set != null)
            {
                return set.members().OfType<string>().ToDictionary(m => m, m => "1");
            }

            IJavascriptSet jsset = obj as IJavascriptSet;

            if(jsset != null)
            {
                return ((object[])jsset.members()).OfType<string>().ToDictionary(m => m, m => "1");
            }

            SurveyArrayList arr = obj as SurveyArrayList;

            if(arr != null)
            {
                return arr.OfType<string>().ToDictionary(item => item, item => "1");
            }

            ArrayObject arrayObject = obj as ArrayObject;

            if (arrayObject != null)
            {
                Dictionary<string,string> arrayAsDictionary = new Dictionary<string, string>();

                // Reads the script array by index up to its length and keeps only the elements
                // that are strings.
                for(int i = 0; i < System.Convert.ToInt32(arrayObject.length); i++)
                {
                    string code  = arrayObject[i] as string;

                    if(code != null)
                    {
                        arrayAsDictionary.Add(code, "1");
                    }
                }

                return arrayAsDictionary;
            }

            IEnumerable enumerable = obj as IEnumerable;

            if (enumerable != null)
            {
                return enumerable.OfType<string>().ToDictionary(m => m, m => "1");
            }

            throw new ArgumentException("Cannot convert obj to dictionary", "obj");
        }

		public override string set(string sval)
		{
			throw new NotSupportedException(String.Format(NumberFormat, "{0} {1} does not support set(string sval)", getType(), Decl.Ident));
		}

		#endregion
	}
}
