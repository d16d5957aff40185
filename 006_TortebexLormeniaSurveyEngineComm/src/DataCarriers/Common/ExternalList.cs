using System;
using System.Collections;
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Class used to represent an XT or an SDT
	/// </summary>
	[Serializable]
	public class ExternalList
	{
		/// <summary>
		/// Flat array of pairs: even index is the precode, odd index the label, e.g.
		/// ["1","Red","2","Blue"] gives two entries.
		/// </summary>
		private string[]			content;
		private ArrayList			layoutBoxes;
		private Dir					dir;
		private Declarator			decl;
		private int					tableId;

        // Constructor for XTs to create correct layoutbox
		public ExternalList(Declarator d, int tableIdent)
        {
            Init(d, tableIdent);
        }

        // Constructor for SDTs to create correct layoutbox
		public ExternalList(Declarator d, int tableIdent, Domain scalesDomain)
        {
            // The scales domain is accepted but not used, so both constructors build the same
            // state.
            Init(d, tableIdent);
        }

        private void Init(Declarator d, int tableIdent)
        {
            decl			= d;
			tableId			= tableIdent;
            // Starts with no cached content; it is fetched per call with a mask ID.
            Refresh();
        }

		/// <summary>
		/// Gets the declarator associated with this external list.
		/// </summary>
		public Declarator Declarator
		{
			get { return decl; }
		}
        
		/// <summary>
		/// Gets the table id associated with this external list.
		/// </summary>
		public int TableId
		{
			get { return tableId; }
		}

        /// <summary>
        /// Custom Title for the external list.
        /// </summary>
        public LangObj CustomTitle { get; set; }

        /// <summary>
		/// Method that retrieves the content of the external list.
		/// </summary>
		/// <param name="maskId">Id of the mask.</param>
		private void RetrieveContent(int maskId)
		{
			// Without a runtime context, content keeps its previous value, which may be null.
			if (RuntimeContextProvider.CurrentContext != null)
            {
                content = RuntimeContextProvider.CurrentContext.RetrieveExternalListContent(maskId, TableId);
            }
		}

		/// <summary>
		/// Method that resets the data in this class.
		/// </summary>
		public void Refresh()
		{
			content = null;
			layoutBoxes = null;
			dir = null;
		}

		/// <summary>
		/// Gets a layoutboxes (XTs only).
		/// </summary>
		/// <param name="maskId">ID of the mask where the question being iterated appears.</param>
		/// <returns>Layoutboxes for this external list.</returns>
		public ArrayList GetLayoutboxes(int maskId)
		{
			lock(this)
			{
                layoutBoxes = new ArrayList();
                
				LayoutBox lb;
				// Unlike GetDir, this needs a current context and non-null content; otherwise it
				// throws.
				int dispLang = RuntimeContextProvider.CurrentContext.RespondentLangId;
                RetrieveContent(maskId);
				// An odd-length content array makes content[i + 1] run past the end.
				for (int i = 0; i< content.Length; i+=2)
				{
					string value2 = content[i];
					string data   = content[i + 1];

					lb = new LayoutBox("","",1,1);
					lb.ColumnType = LayoutBoxColumnType.Double;
					// The check input ID is the declarator ident joined to the precode, e.g.
					// "Q1_2".
					CheckInput tmpChk  = new CheckInput(decl,value2,decl.Ident +"_"+ value2);
					lb.Add(tmpChk);
					lb.Add(new ColumnSeparator());
					LangObj tmpLabel   = new LangObj();
					tmpLabel.set(dispLang, data);
					lb.Add(new Label(tmpLabel,"vlabel",0,tmpChk.Id));
					layoutBoxes.Add(lb);
				}

				return layoutBoxes;
			}
		}

		/// <summary>
		/// Gets a domain for this external list.
		/// </summary>
		/// <param name="maskId">ID of the mask where the question being iterated appears.</param>
		/// <param name="currentLoopQualifier">Current loop qualifier.</param>
		/// <returns>Domain objects (DomainMember).</returns>
		public DomainMemberCollection GetDomainMembers(int maskId, string currentLoopQualifier)
		{
			IRuntimeContext context = RuntimeContextProvider.CurrentContext;
			// The cache key combines this instance's hash, the mask and the loop qualifier, so
			// each loop iteration gets its own member list.
			string key = GetHashCode().ToString() + "_" + maskId.ToString() + "_" + currentLoopQualifier;
			DomainMemberCollection dmc = context.GetExternalListDomainMembers(key);

			if (dmc == null)
			{
				// Checked again under the lock so only one thread builds and stores the list for a
				// key.
				lock(this)
				{
					dmc = context.GetExternalListDomainMembers(key);
					if (dmc == null)
					{
						RetrieveContent(maskId);
						int dispLang = RuntimeContextProvider.CurrentContext.RespondentLangId;
						DomainMemberCollection domainMembers = new DomainMemberCollection();
                        bool precodeItem = true;
                        string precode = "";
                        // Items alternate precode and label; a trailing precode with no label is
                        // dropped.
                        new List<string>(content).ForEach(item => 
                                                   {
                                                       if (precodeItem)
                                                       {
                                                           precode = item;
                                                           precodeItem = false;
                                                           return;
                                                       }
                                                       LangObj lang = new LangObj();
                                                       lang.set(dispLang, item);
                                                       DomainMember dm = new DomainMember(precode, lang);
                                                       domainMembers.Add(dm);
                                                       precodeItem = true;
                                                   });
                        dmc = domainMembers;
						context.SetExternalListDomainMembers(key,domainMembers);
					}
				}
			}
			return dmc;
		}


		/// <summary>
		/// Gets a directory for this external list.
		/// </summary>
		/// <param name="maskId">ID of the mask.</param>
		/// <param name="sortOrder">Sort order.</param>
		public Dir GetDir(int maskId, TraverseOrderType sortOrder)
		{
			lock(this)
			{
				RetrieveContent(maskId);

				// Falls back to language 0 when no context is present.
				int dispLang = RuntimeContextProvider.CurrentContext != null ? RuntimeContextProvider.CurrentContext.RespondentLangId : 0;

				dir = new Dir();
				dir.Order = sortOrder;
				// Null content yields an empty directory instead of an error.
				if (content != null )
				{
				    int i = 0;
					for (; i< content.Length; i+=2)
					{
						string data   = content[i + 1];
						string value2 = content[i];

						LangObj tmplo = new LangObj();
						tmplo.set(dispLang, data);
						dir.Add(value2,false,tmplo);

					}
				}
				return dir;
			}
		}
	}
}
