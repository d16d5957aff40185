using System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Contains information about a question answer domain. This information is also referenced as the
	/// 'Shared Answers Statement'.
	/// </summary>
    [Serializable]
	public class Domain
	{
        private readonly Dir dir;
        private DomainType type;
        private ExternalList externalList;
        private ExternalList externalLinkedList;

        /// <summary>
        /// Gets the external linked list.
        /// </summary>
        /// <value>The external linked list.</value>
        public ExternalList ExternalLinkedList {
            get {
                return this.externalLinkedList;
            }
        }
        [NonSerialized]
        private System.Collections.ArrayList _maskedCollectionLocks;


		public Dir InternalDir {
			get
			{
				return this.dir;
			}
		}

		/// <summary>
		/// Gets the dir.
		/// </summary>
		/// <value>The dir.</value>
		public Dir Dir {
			get
			{
                // With an external list set, the directory comes from that list, keyed by this
                // Dir's mask id and order, and not from the stored Dir.
                if (this.externalList != null)
                {
                    return externalList.GetDir(dir.MaskId, dir.Order);
                }
                return this.dir;
			}
		}

		/// <summary>
		/// Gets the member hash.
		/// </summary>
		/// <value>The member hash.</value>
        public int MemberHash
        {
            [global::System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // The hash is that of the stored collection object, so it follows identity, not
                // content.
                return this.members.GetHashCode();
            }
        }

        private readonly DomainMemberCollection members = 
            new DomainMemberCollection();

        /// <summary>
        /// memberMap is not serialized, so it is null after deserialization. GetMemberByName
        /// rebuilds it on first use.
        /// </summary>
        [NonSerialized]
	    private Hashtable memberMap =
	        new Hashtable(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Initializes a new instance with the specified dir.
        /// </summary>
        /// <param name="dir">The dir.</param>

        public Domain (Dir dir)
        {
             this.dir = dir;
        }

	    public void Add(DomainMember member)
        {
            this.Members.Add(member);
            // Lookup ignores case, so a later member whose ident differs only in case replaces the
            // earlier one in the map.
            this.memberMap[member.Ident] = member;
        }
	    
        public DomainMember GetMember(int idx)
        {
            return this.Members[idx];
        }

        public DomainMember GetMemberByName(string ident)
        {
            // Double-checked rebuild. The map is published only after it is fully built, so
            // concurrent readers never see a partial map.
            if (this.memberMap == null)
            {
                lock (this)
                {
                    if (this.memberMap == null)
                    {
                        Hashtable tmp =
                        new Hashtable(StringComparer.InvariantCultureIgnoreCase);

                        foreach (DomainMember member in this.members)
                        {
                            // Expandable members have no fixed ident and are left out of the map.
                            // They are resolved through the runtime context instead.
                            if (!(member is ExpandableDomainMember))
                                tmp[member.Ident] = member;
                        }

                        this.memberMap = tmp;
                    }
                }
            }
            
            // A name missing from the map returns null unless the members are expandable. In that
            // case, the context looks it up among the expanded members.
            if (this.memberMap.Contains(ident) || !this.members.IsExpandable)
                return (DomainMember)this.memberMap[ident];
            return RuntimeContextProvider.CurrentContext.GetExpandedMemberByName(
                this,
                ident);
                
        }

        public DomainType Type
        {
        	[global::System.Diagnostics.DebuggerStepThroughAttribute()]
        	get
        	{
        		return type;
        	}
        	set
        	{
        		type = value;
        	}
        }

        /// <summary>
        /// Gets the external list.
        /// </summary>
        /// <value>The external list.</value>
		public ExternalList ExternalList {
			[global::System.Diagnostics.DebuggerStepThrough()]
			get {
				return this.externalList;
			}
		}

        /// <summary>
        /// Sets the external list.
        /// </summary>
        /// <param name="externalList">The external list.</param>
        public void SetExternalList(ExternalList externalList)
        {
            this.externalList = externalList;
        }

        /// <summary>
        /// Sets the external linked list.
        /// </summary>
        /// <param name="externalList">The external list.</param>
        public void SetExternalLinkedList(ExternalList externalList)
        {
            this.externalLinkedList = externalList;
        }

		/// <summary>
		/// Adds the expandable domain member.
		/// </summary>
		/// <param name="loopName">Name of the loop.</param>
		public ExpandableDomainMember AddExpandableDomainMember(string loopName)
		{
		    ExpandableDomainMember newExpandableDomainMember = 
                                        new ExpandableDomainMember(loopName);
            this.members.Add(newExpandableDomainMember);

		    return newExpandableDomainMember;
		}

        /// <summary>
        /// Adds the external domain member.
        /// </summary>
        /// <param name="list">The list.</param>
        public ExternalDomainMember AddExternalDomainMember(ExternalList list)
        {
            ExternalDomainMember newExternalDomainMember =
                new ExternalDomainMember(list);
            this.members.Add(newExternalDomainMember);
            return newExternalDomainMember;
        }

        /// <summary>
        /// Gets the members.
        /// </summary>
        /// <value>The members.</value>
        public DomainMemberCollection Members
        {
            get
            {
                // Without a runtime context, the stored members are returned unexpanded.
                if (RuntimeContextProvider.CurrentContext != null)
                {
                    if (this.ExternalList != null)
                    {
                        return this.ExternalList.GetDomainMembers(
                                dir.MaskId, 
                                RuntimeContextProvider.CurrentContext.CurrentLoopQualifier);
                    }
                    else if (this.members.IsExpandable)
                    {
                        return RuntimeContextProvider.CurrentContext.ExpandDomainMembers(
                            this.members,
                            this.Type,
                            dir.MaskId);
                    }
                }
                return this.members;
            }
        }

        public DomainMemberCollection
            GetMembersByLoopReference(string loopName, int maskId)
        {
            // Loop expansion needs a runtime context. Without one this throws instead of returning
            // the unexpanded list.
            if (RuntimeContextProvider.CurrentContext == null)
            {
                throw new SurveyEngineException(
                    "Internal Error: Function GetMembersByLoopReference is not intended to be used generator time.");
            }
            if (this.members.IsExpandable)
            {
                DomainMemberCollection toreturn =
                    RuntimeContextProvider.CurrentContext.ExpandDomainMembers(
                        this.members,
                        this.Type,
                        maskId,
                        loopName);
                return toreturn;
            }
            // A non-expandable domain has nothing to resolve per loop, so this returns null rather
            // than the members.
            return null;
        }


        public DomainMemberCollection GetMembersWithOverriddenMaskId(int maskId)
        {
            if (RuntimeContextProvider.CurrentContext == null)
            {
                throw new SurveyEngineException(
                    "Internal Error:  Function GetMembersWithOverriddenMaskId is not intended to be used generator time");
            }

            DomainMemberCollection ret;

            if (this.members.IsExpandable)
            {
                // Only the first expandable or external member is expanded. Any other members are
                // not included in the result.
                foreach (DomainMember mem in this.members)
                {
                    if (mem is ExpandableDomainMember ||
                        mem is ExternalDomainMember)
                    {
                        DomainMemberCollection temp =
                            new DomainMemberCollection();
                        temp.Add(mem);
                        
                        return RuntimeContextProvider.CurrentContext.ExpandDomainMembers(
                            temp,
                            this.type,
                            maskId);
                    }
                }
            }

            //If non-expandable, use Masks the old fashioned way (slow, but works)
            int threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            object lockKey = new System.Collections.Generic.KeyValuePair<int, int>(threadId, maskId);
            bool entered;
            lock (this)
            {
                if (this._maskedCollectionLocks == null)
                {
                    this._maskedCollectionLocks = new ArrayList();
                }

                // This guards against re-entry. If masking for this maskId calls back here on the
                // same thread, the inner call returns the unmasked members instead of recursing.
                entered = !this._maskedCollectionLocks.Contains(lockKey);
                if (entered)
                {
                    this._maskedCollectionLocks.Add(lockKey);
                }
            }
            if (entered)
            {
                ret = RuntimeContextProvider.CurrentContext.MaskDomainMembers(this.members, maskId);
                lock (this)
                {
                    this._maskedCollectionLocks.Remove(lockKey);
                }
            }
            else 
            {
                ret = this.members;
            }
            
            // This thread's entries are removed after every call, so the guard only covers nested calls.
            lock (this)
            {
                for (int i = this._maskedCollectionLocks.Count - 1; i >= 0; i--)
                {
                    if (((System.Collections.Generic.KeyValuePair<int, int>)this._maskedCollectionLocks[i]).Key == threadId)
                    {
                        this._maskedCollectionLocks.RemoveAt(i);
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// Gets a copy of this Domain where everything but the MaskId is equivalent to the 
        /// existing Domain.
        /// </summary>
        /// <param name="maskId"></param>
        /// <returns></returns>
        public Domain GetShallowDuplicate(int maskId)
        {
            DomainMemberCollection localMembers = this.GetMembersWithOverriddenMaskId(maskId);
            // The duplicate shares this domain's Dir, name map and external list. Only its member
            // collection differs.
            Domain newDomain = new Domain(this.dir,
                                          localMembers,
                                          this.memberMap,
                                          this.type,
                                          this.ExternalList);
            return newDomain;
        }

        /// <summary>
        /// A constructor used internally by GetShallowDuplicate
        /// </summary>
        /// <param name="_dir"></param>
        /// <param name="_members"></param>
        /// <param name="_memberMap"></param>
        /// <param name="_type"></param>
        /// <param name="_externalList"></param>
        internal Domain(
            Dir _dir,
            DomainMemberCollection _members,
            Hashtable _memberMap,
            DomainType _type,
            ExternalList _externalList)
        {
            this.dir = _dir;
            this.members = _members;
            this.memberMap = _memberMap;
            this.type = _type;
            this.externalList = _externalList;
        }

    }

    /// <summary>
	/// Defines a member of <see cref="Domain"/>. Each member contains an ident that identifies
	/// the member.  The ident can be a code (which indicates a row in the database).  It can
	/// also be a language object.
	/// </summary>
    [Serializable]
	public class DomainMember
	{
	    /// <summary>
		/// Gets the ident. The ident can be a code (which indicates a row in the database).
		/// It can also be a language object.
		/// </summary>
        /// <value>The ident.</value>
        public string Ident {
            get {
                return this.ident;
            }
        }
        private string ident;

		/// <summary>
		/// Gets the value of the domain member.
		/// </summary>
		/// <value></value>
        public object Value {
            get {
                return this.val;
            }
        }
        private object val;
        
		/// <summary>
		/// Initializes a new instance of the <see cref="DomainMember"/> class.
		/// </summary>
		/// <param name="ident">The ident.</param>
		/// <param name="val">The val.</param>
        public DomainMember(string ident, LangObj val)
		{
			this.init(ident, val);
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="DomainMember"/> class.
		/// </summary>
		/// <param name="ident">The ident.</param>
		/// <param name="val">The val.</param>
        public DomainMember(string ident, Declarator val)
		{
			this.init(ident, val);
        }
        
		/// <summary>
		/// Inits the specified ident.
		/// </summary>
		/// <param name="ident">The ident.</param>
		/// <param name="val">The val.</param>
        private void init(string ident, object val)
        {
            this.ident = ident;
            this.val   = val;
        }

        public LangObj extractLabel()
        {
            return ParseTreeExtension.QuestionStmtExtension.extractLabel(this);
        }
    }

    
}
