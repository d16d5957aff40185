using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    #region public class Dir
    /// <summary>
    /// Dir contains all information about one directory. This includes the number of used answers,
    /// the traverse order and the list of fixed items. Reflects a &quot;Shared Answers Statement&quot;.
    /// </summary>
    [Serializable]
    public class Dir: ISerializable
    {
		#region private members
		private int maskId;
        private TraverseOrderType order;
        [NonSerialized]
        private readonly DirEntCollection staticOrder = new DirEntCollection();
        private TraverseOrderType subHeaderOrderMember;
        private bool useSubHeadersMember;
        private bool showScaleBarsMember;
        private readonly ArrayList fixedList = new ArrayList();
        [NonSerialized]
		private int domainIndexCounter;
        [NonSerialized]
        private int bannerIndexCounter;

        private string   serializedStaticOrder;
        private string   serializedAnswerItemStrings;
        private string   serializedDomainIndexCounters;
        private string   serializedBarHeights;
        private DirEnt[] serializedExternalReferences;
        private string serializedScaleGroupIds;
        private string serializedBannerIndexCounters;
        private string serializedGroupHeaderIds;
		private readonly HybridDictionary groupHeaderPrecodes = new HybridDictionary();
		private ArrayList langObjArrayList;
		private ArrayList langObjArrayListHeader;
        private int randomSeed;
        private bool isLoopDir;
		#endregion

        /// <summary>
        /// Creates a directory with no answers and traverse order
        /// <see cref="TraverseOrderType.INORDER"/>.
        /// </summary>
        public Dir(){}

        /// <summary>
        /// Creates an empty direcotry with traverse order <see cref="order"/>.
        /// </summary>
        public Dir(TraverseOrderType order)
        {
            this.order        = order;
        }

        protected Dir(SerializationInfo info, StreamingContext context)
        {
            maskId = info.GetInt32("maskid");
            order = (TraverseOrderType)info.GetInt32("order");
            // SerializationInfo throws SerializationException for a missing key. Streams written
            // before this key existed fall back to INORDER instead of failing.
            try {
                 this.SubHeaderOrder =
                        (TraverseOrderType) info.GetInt32("subHeaderOrder");
            } catch (SerializationException)
            {
                //for backward compatibility
                this.SubHeaderOrder = TraverseOrderType.INORDER;
            }
            try
            {
                this.UseSubHeaders = info.GetBoolean("useSubHeaders");
            }
            catch (SerializationException)
            {
                //for backward compatibility
                useSubHeadersMember = false;
            }
            try
            {
                this.ShowScaleBars = info.GetBoolean("showScaleBars");
            }
            catch (SerializationException)
            {
                //for backward compatibility
                showScaleBarsMember = false;
            }
            fixedList = (ArrayList) info.GetValue("fixedlist", typeof (ArrayList));
            try
            {
                // A missing list stays null rather than empty. Callers such as
                // GetStaticOrderWithOverriddenMaskId test for null before use.
                langObjArrayList =
                    (ArrayList) info.GetValue("langobjarraylist", typeof (ArrayList));
            }
            catch (SerializationException)
            {
                langObjArrayList = null;
            }
            try
            {
                langObjArrayListHeader =
                    (ArrayList)info.GetValue("langobjarraylistheader", typeof(ArrayList));
            }
            catch (SerializationException)
            {
                langObjArrayListHeader = null;
            }
            try
            {
                randomSeed = info.GetInt32("randomSeed");
            }
            catch (SerializationException)
            {
                randomSeed = 0; // Default 
            }
            try
            {
                isLoopDir = info.GetBoolean("isLoopDir");
            }
            catch (SerializationException)
            {
                isLoopDir = false;
            }
            // An ISerializable constructor does not run field initializers, so this non-serialized
            // collection would be null without this line. It stays empty until LazyDeserialization
            // fills it.
            this.staticOrder = new DirEntCollection();
            // The packed lists are only stored as strings here and parsed on first access. A "Dir"
            // that is deserialized but never read skips the splitting and the DirEnt allocation.
            SerializationInfoEnumerator e = info.GetEnumerator();
            while (e.MoveNext())
            {
                SerializationEntry entry = e.Current;
                if (entry.Name == "staticorder")
                {
                    serializedStaticOrder = (string) entry.Value;
                }
                else if(entry.Name == "domainIndexCounters")
                {
                    serializedDomainIndexCounters = (string) entry.Value;
                }
                else if(entry.Name == "barHeights")
                {
                    serializedBarHeights = (string) entry.Value;
                }
                else if (entry.Name == "scaleGroupIds")
                {
                    serializedScaleGroupIds = (string)entry.Value;
                }
                else if (entry.Name == "bannerIndexCounters")
                {
                    serializedBannerIndexCounters = (string)entry.Value;
                }
                else if (entry.Name == "answerItemTypes")
                {
                    serializedAnswerItemStrings = (string) entry.Value;
                }
                else if (entry.Name == "groupHeaderIds")
                {
                    serializedGroupHeaderIds = (string) entry.Value;
                }
                else if (entry.Name == "externalDirEnts")
                {
                    serializedExternalReferences = (DirEnt[]) entry.Value;
                    // Enumeration stops here, so any entry after "externalDirEnts" in the stream
                    // is never read. This works only because GetObjectData always adds
                    // "externalDirEnts" last.
                    return;
                }
            }
        }

        /// <summary>
        /// Set the <see cref="ISerializable.GetObjectData"/> by parsing all of the specific objects in the <see cref="staticOrder"/> field.
        /// Additionally, it will serialize the <see cref="fixedList"/> and the <see cref="langObjArrayList"/>.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("maskid", maskId);
            info.AddValue("order", (int) order);
            info.AddValue("subHeaderOrder",(int) this.SubHeaderOrder);
            info.AddValue("useSubHeaders", this.UseSubHeaders);
            info.AddValue("showScaleBars", this.ShowScaleBars);
            info.AddValue("fixedlist", fixedList, typeof(ArrayList));
            info.AddValue("langobjarraylist", langObjArrayList, typeof (ArrayList));
            info.AddValue("langobjarraylistheader", langObjArrayListHeader, typeof (ArrayList));
            info.AddValue("randomSeed", randomSeed);
            info.AddValue("isLoopDir",isLoopDir);
            LazyDeserialization();
            // An empty static order writes none of the packed keys. The deserializing constructor
            // then leaves every serialized* field null, and LazyDeserialization does nothing.
            if (this.staticOrder.Count > 0)
            {
                string[] fromArray = new string[this.staticOrder.Count];
                string[] answerItemTypes = new string[this.staticOrder.Count];
                string[] domainIndexCounters = new string[this.staticOrder.Count];
                string[] bannerIndexCounters = new string[this.staticOrder.Count];
                string[] barheights = new string[this.staticOrder.Count];
                string[] scaleGroupIds = new string[this.staticOrder.Count];
                ArrayList groupHeaderIds = new ArrayList();
                DirEnt[] dirEntRefs = new DirEnt[this.staticOrder.Count];
                int i = 0;

                foreach (DirEnt curDir in this.staticOrder)
                {
                    // Every packed array is filled at the same position i. Entry i of each joined
                    // string therefore describes the same DirEnt, and LazyDeserialization depends
                    // on that alignment.
                    string maskID = curDir.maskID;
                    fromArray[i] = maskID;
                    domainIndexCounters[i] = curDir.DomainIndex.ToString();
                    bannerIndexCounters[i] = curDir.BannerIndex.ToString();
                    barheights[i] = curDir.BarHeight.ToString();
                    scaleGroupIds[i] = curDir.ScaleGroupId;
                    answerItemTypes[i] = ((int)curDir.ItemType).ToString();
                    // Only expandable and external entries are kept as objects; every other slot
                    // stays null. On restore, a null slot falls back to a plain DirEnt built from
                    // the strings.
                    if (curDir is ExpandableDirEnt || curDir is ExternalDirEnt)
                    {
                        dirEntRefs[i] = curDir;
                    }

                    if(curDir.IsGroupHeader)
                    {
                        groupHeaderIds.Add(curDir.maskID);
                    }

                    i++;
                }
                // Interning lets many directories that pack to the same text share one string
                // instance in memory.
                info.AddValue("domainIndexCounters",
                              String.Intern(string.Join(";", domainIndexCounters)));
                info.AddValue("bannerIndexCounters",
                              String.Intern(string.Join(";", bannerIndexCounters)));
                info.AddValue("barHeights",
                              String.Intern(string.Join(";", barheights)));
                info.AddValue("scaleGroupIds",
                              String.Intern(string.Join(";", scaleGroupIds)));
                info.AddValue("staticorder",
                              String.Intern(string.Join(";", fromArray)));
                info.AddValue("answerItemTypes",
                              String.Intern(string.Join(";", answerItemTypes)));

                // Group header ids are stored as a separate list, not per position. They therefore
                // rebuild groupHeaderPrecodes, not the entries.
                string[] groupHeaderIdsAsStrings = (string[])groupHeaderIds.ToArray(typeof (string));
                info.AddValue("groupHeaderIds",
                              String.Intern(string.Join(";", groupHeaderIdsAsStrings)));

                // The object array is written only when the collection holds an expandable or
                // external entry. It must stay the last AddValue, because the constructor returns
                // as soon as it reads this key.
                if (staticOrder.IsExpandable)
                {
                    info.AddValue("externalDirEnts", dirEntRefs);
                }
            }
        }
	    /// <summary>
	    /// This restores staticOrder and groupHeaderPrecodes from the packed strings exactly once.
	    /// Every public reader of those collections calls it first.
	    /// </summary>
	    private void LazyDeserialization()
        {
            // This is a double-checked lock. serializedStaticOrder is cleared only after all
            // entries are added, so a thread that sees null never sees a half-filled collection.
            if (serializedStaticOrder != null)
            {
                lock (this)
                {
                    if (serializedStaticOrder != null)
                    {
                        string[] fromArray = null;
                        int[] domainIndexCounters = null;
                        int[] bannerIndexCounters = null;
                        int[] barheights = null;
                        string[] scaleGroupIds = null;
                        AnswerItemType[] answerItemTypes = null;

                        // The id list drives the rebuild loop. The other arrays are indexed by the
                        // same i and must be at least as long.
                        if (serializedStaticOrder != null)
                            fromArray = serializedStaticOrder.Split(';');

                        if (serializedAnswerItemStrings != null)
                        {
                            string[] split =
                                serializedAnswerItemStrings.Split(';');
                            answerItemTypes = new AnswerItemType[split.Length];
                            int answerItemTypeIndex = 0;
                            foreach (string answerItemType in split)
                            {
                                answerItemTypes[answerItemTypeIndex++] =
                                    (AnswerItemType) int.Parse(answerItemType, System.Globalization.NumberFormatInfo.InvariantInfo);
                            }
                        }
                        if (serializedDomainIndexCounters != null)
                        {
                            string[] split = serializedDomainIndexCounters.Split(';');
                            domainIndexCounters = new int[split.Length];
                            int i = 0;
                            foreach (string indexCounter in split)
                                domainIndexCounters[i++] = int.Parse(indexCounter, System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                        if (serializedBannerIndexCounters != null)
                        {
                            string[] split = serializedBannerIndexCounters.Split(';');
                            bannerIndexCounters = new int[split.Length];
                            int i = 0;
                            foreach (string indexCounter in split)
                                bannerIndexCounters[i++] = int.Parse(indexCounter, System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                        if (serializedBarHeights != null)
                        {
                            string[] split = serializedBarHeights.Split(';');
                            barheights = new int[split.Length];
                            int i = 0;
                            foreach (string indexCounter in split)
                                barheights[i++] = int.Parse(indexCounter, System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                        if (serializedScaleGroupIds != null)
                        {
                            scaleGroupIds = serializedScaleGroupIds.Split(';');
                        }
                        if (serializedGroupHeaderIds != null)
                        {
                            string[] split = serializedGroupHeaderIds.Split(';');
                            foreach (string id in split)
                                this.groupHeaderPrecodes.Add(id, null);
                        }

                        if (fromArray != null)
                        {
                            int i = 0;
                            foreach (string id in fromArray)
                            {
                                // In a stream without domain counters, the domain index falls back
                                // to the entry's position. For example, the third entry gets 2.
                                int dic =
                                    (domainIndexCounters == null
                                    ? i
                                    : domainIndexCounters[i]);
                                // -1 is the same value DirEnt stores for entries that are neither
                                // group headers nor standalone.
                                int bic =
                                    (bannerIndexCounters == null
                                    ? -1
                                    : bannerIndexCounters[i]);
                                int barHeight =
                                    (barheights == null
                                    ? 0
                                    : barheights[i]);
                                string scaleGroupId = null;
                                if (scaleGroupIds != null)
                                {
                                    scaleGroupId = scaleGroupIds[i];
                                }

                                AnswerItemType answerItemType = (answerItemTypes == null)
                                    ? AnswerItemType.Normal
                                    : answerItemTypes[i];

                                // An external or expandable entry is reused as the original object
                                // only when the object array exists and its slot is filled.
                                // Otherwise it is rebuilt as a plain DirEnt of that item type.
                                if (answerItemType == AnswerItemType.ExternalAnswer ||
                                    answerItemType == AnswerItemType.ExpandableAnswer)
                                {
                                    if (this.serializedExternalReferences != null &&
                                        serializedExternalReferences[i] != null)
                                    {
                                        // Both branches advance i exactly once per id, so the
                                        // packed arrays stay aligned with fromArray.
                                        this.staticOrder.Add(this.serializedExternalReferences[i++]);
                                        continue;
                                    }
                                }

                                this.staticOrder.Add(new
                                        DirEnt(id, i++,  dic, answerItemType, barHeight, scaleGroupId, bic));
                            }
                        }

                        // Clearing the strings marks the restore as done and releases the packed
                        // text. serializedStaticOrder must be cleared no earlier than the others,
                        // because it is the flag that is checked.
                        serializedStaticOrder = null;
                        serializedAnswerItemStrings = null;
                        serializedDomainIndexCounters = null;
                        serializedBannerIndexCounters = null;
                        serializedBarHeights = null;
                        serializedScaleGroupIds = null;
                        serializedGroupHeaderIds = null;
                    }
                }
            }
        }

		/// <summary>
		/// Gets or sets the dir mask identifier.
		/// </summary>
		/// <value>The dir mask identifier.</value>
		public int MaskId
		{
			get
			{
				return maskId;
			}
			set
			{
				this.maskId = value;
			}
		}

		/// <summary>Gets or sets the dir order.</summary>
		/// <value>The dir order.</value>
		public TraverseOrderType Order {
			[global::System.Diagnostics.DebuggerStepThrough()]
			get {
				return order;
			}
			set
			{
				order = value;
			}
		}

        /// <summary>
        /// Gets or sets the sub header order.
        /// </summary>
        /// <value>The sub header order.</value>
        public TraverseOrderType SubHeaderOrder
        {
        	[global::System.Diagnostics.DebuggerStepThroughAttribute()]
        	get {
        		return subHeaderOrderMember;
        	}
        	set {
        		this.subHeaderOrderMember = value;
        	}
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use sub headers].
        /// </summary>
        /// <value><c>true</c> if [use sub headers]; otherwise, <c>false</c>.</value>
        public bool UseSubHeaders
        {
        	[global::System.Diagnostics.DebuggerStepThroughAttribute()]
        	get {
        		return this.useSubHeadersMember;
        	}
        	set {
        		this.useSubHeadersMember = value;
        	}
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is a loop dir.
        /// </summary>
        /// <value><c>true</c> if it is a loop dir; otherwise, <c>false</c>.</value>
        public bool IsLoopDir
        {
            get
            {
                return this.isLoopDir;
            }
            set
            {
                this.isLoopDir = value;
            }
        }
        /// <summary>
        /// Gets or sets the seed for random number generation
        /// </summary>
        /// <value>Random number seed</value>
        public int RandomSeed
        {
            get
            {
                return randomSeed;
            }
            set
            {
                this.randomSeed = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [show scale bars].
        /// </summary>
        /// <value><c>true</c> if [show scale bars]; otherwise, <c>false</c>.</value>
        public bool ShowScaleBars
        {
            [global::System.Diagnostics.DebuggerStepThroughAttribute]
            get {
                return this.showScaleBarsMember;
            }
            [global::System.Diagnostics.DebuggerStepThroughAttribute]
            set
            {
                this.showScaleBarsMember = value;
            }
        }

        /// <summary>
        /// Gets the static order.
        /// </summary>
        /// <value>The static order.</value>
        public DirEntCollection StaticOrder
        {
            get
            {
                // Reading this property completes any pending lazy restore.
                LazyDeserialization();
                // With a runtime context, an expandable list is returned as the context's
                // expansion. Without a context, the stored entries are returned.
                if (staticOrder.IsExpandable &&
                    RuntimeContextProvider.CurrentContext != null)
                {
                    ArrayList tmp = null;
                    return RuntimeContextProvider.CurrentContext.
                        ExpandDirCollection(staticOrder,
                        maskId,
                        order,
                        false,
                        true,
                        null,
                        ref tmp,
                        RuntimeContextProvider.CurrentContext.CurrentLoopQualifier);
                }
                return this.staticOrder;
            }
        }

	    /// <summary>
		/// Gets the static order with overridden mask id.
		/// </summary>
		/// <param name="overrideMaskId">The override mask id.</param>
		/// <param name="_langObjArrayListIn">The _lang obj array list in.</param>
		/// <param name="_langObjArrayListOut">The _lang obj array list out.</param>
		/// <param name="sortOrder">The sort order.</param>
		/// <param name="fromRealQuestion">
		/// If true, this method returns the underlying Order attribute of the dir,
		/// sorted by SubHeaderOrder if the dir is set to UseSubHeader.
		/// If false, this method returns a list based on the underlying 
		/// Order property of the dir, and the sortOrder parameter. This parameter
		/// only has effect if the underlying Order property is set to Alphabetic  
		/// </param>
		/// <returns></returns>
		public DirEntCollection GetStaticOrderWithOverriddenMaskId(
			int overrideMaskId,
			ArrayList _langObjArrayListIn,
			ref ArrayList _langObjArrayListOut, 
			TraverseOrderType sortOrder,
			bool fromRealQuestion, 
            string currentLoopQualifier)
		{
            // Lazy restore must run before staticOrder is inspected, or a freshly deserialized Dir
            // looks empty and non-expandable.
            LazyDeserialization();
            if (staticOrder.IsExpandable && 
                RuntimeContextProvider.CurrentContext != null)
            {
                return RuntimeContextProvider.CurrentContext.
                    ExpandDirCollection(this.staticOrder,
                    overrideMaskId,
                    sortOrder,
                    true,
                    fromRealQuestion,
                    _langObjArrayListIn,
                    ref _langObjArrayListOut,
                    currentLoopQualifier);
            }
            else
            {
                // This branch calls RuntimeContextProvider.CurrentContext without a null check, so
                // it needs a current context.
                if (!fromRealQuestion)
                {
                    DirEntCollection masked =
                        RuntimeContextProvider.CurrentContext.MaskDirEntCollection(staticOrder, overrideMaskId);

                    if (this.langObjArrayList != null && this.langObjArrayList.Count > 0)
                    {
                        foreach (DirEnt ent in masked)
                        {
                            // LangObjArrayList holds the answer items' langObjs only (see Add), so
                            // group headers and standalone items have none, and an answer's langObj
                            // sits at its Index less the headers and standalone items before it.
                            if (ent.ItemType == AnswerItemType.GroupHeader || ent.ItemType == AnswerItemType.Standalone)
                            {
                                continue;
                            }
                            int langObjIndex = ent.Index;
                            for (int i = 0; i < ent.Index; i++)
                            {
                                if (staticOrder[i].ItemType == AnswerItemType.GroupHeader || staticOrder[i].ItemType == AnswerItemType.Standalone)
                                {
                                    --langObjIndex;
                                }
                            }
                            _langObjArrayListOut.Add(this.langObjArrayList[langObjIndex]);
                        }
                    }

                    return masked;
                }
                else
                {
                    // When a caller passes no language list, the caller's output reference is left
                    // untouched.
                    if (_langObjArrayListIn != null)
                    {
                        _langObjArrayListOut = _langObjArrayListIn;
                    }
                    return staticOrder;
                }
                
                
            }

		}

		/// <summary>
		/// Gets the fixed positions.
		/// </summary>
		/// <value>The fixed positions.</value>
		public ArrayList FixedPositions {
			[global::System.Diagnostics.DebuggerStepThrough()]
			get {
				return fixedList;
			}
		}

		/// <summary>
		/// Adds the specified mask id.
		/// </summary>
		/// <param name="maskId">The mask id.</param>
		public void Add(string maskId)
		{
			this.Add(maskId, false);
		}

        /// <summary>
        /// Adds a pointer to this directory.  
        /// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
        public void Add()
        {
            this.Add(null, false);
        }

        /// <summary>
        /// Adds the specified mask id.
        /// </summary>
        /// <param name="maskId">The mask id.</param>
        /// <param name="fixedPos">if set to <c>true</c> [fixed pos].</param>
        public void Add(string maskId, bool fixedPos)
        {
            this.Add(maskId, fixedPos, null);
        }

        /// <summary>
        /// Adds the specified mask id.
        /// </summary>
        /// <param name="maskId">The mask id.</param>
        /// <param name="fixedPos">if set to <c>true</c> [fixed pos].</param>
        /// <param name="langObj">The lang obj.</param>
        public void Add(string maskId, bool fixedPos, LangObj langObj)
        {
            this.Add(maskId, fixedPos, langObj, AnswerItemType.Normal);
        }

        /// <summary>
        /// Adds the specified mask id.
        /// </summary>
        /// <param name="maskId">The mask id.</param>
        /// <param name="fixedPos">if set to <c>true</c> [fixed pos].</param>
        /// <param name="langObj">The lang obj.</param>
        /// <param name="itemType">Type of the item.</param>
        public void Add(string maskId, 
                        bool fixedPos, 
                        LangObj langObj, 
                        AnswerItemType itemType)
        {
            this.Add(maskId, fixedPos, langObj, itemType, 0, null, false);
        }

        /// <summary>
        /// Adds the specified mask id.
        /// </summary>
        /// <param name="maskId">The mask id.</param>
        /// <param name="fixedPos">if set to <c>true</c> [fixed pos].</param>
        /// <param name="langObj">The lang obj.</param>
        /// <param name="itemType">Type of the item.</param>
        /// <param name="isPreviewMode">if set to <c>true</c> [is preview mode].</param>
        public void Add(string maskId, 
                        bool fixedPos, 
                        LangObj langObj,
                        AnswerItemType itemType,
                        bool isPreviewMode)
        {
            this.Add(maskId, fixedPos, langObj, itemType, 0, null, isPreviewMode);
        }

        /// <summary>
        /// Adds the specified mask id.
        /// </summary>
        /// <param name="maskId">The mask id.</param>
        /// <param name="fixedPos">if set to <c>true</c> [fixed pos].</param>
        /// <param name="langObj">The lang obj.</param>
        /// <param name="itemType">Type of the item.</param>
        /// <param name="barHeight">Height of the bar.</param>
        public void Add(string maskId, 
                        bool fixedPos, 
                        LangObj langObj, 
                        AnswerItemType itemType,
                        int barHeight)
        {
            this.Add(maskId, fixedPos, langObj, itemType, barHeight, null, false);
        }


        /// <summary>
        /// Adds the specified mask id.
        /// </summary>
        /// <param name="maskId">The mask id.</param>
        /// <param name="fixedPos">if set to <c>true</c> [fixed pos].</param>
        /// <param name="langObj">The lang obj.</param>
        /// <param name="itemType">Type of the item.</param>
        /// <param name="barHeight">Height of the bar.</param>
        /// <param name="scaleGroupId">the id of the scalegroup the directive belongs to, if relevant</param>
        public void Add(string maskId, 
                        bool fixedPos, 
                        LangObj langObj, 
                        AnswerItemType itemType,
                        int barHeight,
                        string scaleGroupId)
        {
            this.Add(maskId, fixedPos, langObj, itemType, barHeight, scaleGroupId, false);
        }

        /// <summary>
        /// The index is the current entry count, and the entry takes a domain index. It does not
        /// touch the banner counter.
        /// </summary>
        public ExpandableDirEnt AddExpandableItem(string loopName)
        {
            ExpandableDirEnt newExpandableDir = new ExpandableDirEnt(loopName,
                    this.StaticOrder.Count, this.domainIndexCounter); 
           
            this.staticOrder.Add(newExpandableDir);
            ++this.domainIndexCounter;
            return newExpandableDir;
        }

        public ExternalDirEnt AddExternalItem(ExternalList list)
        {
            ExternalDirEnt newExternalDir = new ExternalDirEnt(list,
                    null, this.StaticOrder.Count, this.domainIndexCounter); 

            this.staticOrder.Add(newExternalDir);
            ++this.domainIndexCounter;
            return newExternalDir;
        }

        /// <summary>
        /// Adds the specified mask id.
        /// </summary>
        /// <param name="maskId">The mask id.</param>
        /// <param name="fixedPos">if set to <c>true</c> [fixed pos].</param>
        /// <param name="langObj">The lang obj.</param>
        /// <param name="itemType">Type of the item.</param>
        /// <param name="barHeight">Height of the bar.</param>
        /// <param name="scaleGroupId">the id of the scalegroup the directive belongs to, if relevant</param>
        /// <param name="isPreviewMode">if set to <c>true</c> [is preview mode].</param>
        public void Add(string maskId, 
                            bool fixedPos, 
                            LangObj langObj, 
                            AnswerItemType itemType,
                            int barHeight,
                            string scaleGroupId,
                            bool isPreviewMode)
        {

            // The new entry's Index is the count before adding. For example, the fourth Add gets
            // Index 2 if two entries already exist... more precisely, an Add made when three
            // entries exist gets Index 3. The scale group id is assigned further down, and only
            // for GroupAnswer items.
            DirEnt newDir     = new DirEnt(maskId, this.StaticOrder.Count, 
                                            this.domainIndexCounter, itemType, 
                                            barHeight, 
                                            null,
                                            this.bannerIndexCounter);
            // This records the position the entry is about to take, so it must be read before the
            // entry is added.
            if (fixedPos)
            {
                this.fixedList.Add(this.StaticOrder.Count);
            }
            
            StaticOrder.Add(newDir);
            // Group headers share the domain index of the next answer. For the sequence Normal,
            // GroupHeader, Normal, the domain indexes are 0, 1, 1.
            if (itemType != AnswerItemType.GroupHeader)
                ++this.domainIndexCounter;
            // Only headers and standalone items advance the banner counter. DirEnt stores -1 as
            // the banner index for every other item type.
            if (itemType == AnswerItemType.GroupHeader || itemType == AnswerItemType.Standalone)
                ++bannerIndexCounter;

            // In an alphabetic directory, only answer items go into LangObjArrayList. Headers and
            // standalone items fall through to the header list, and only when SubHeaderOrder is
            // also alphabetic.
            if ((langObj != null) && 
                (this.Order == TraverseOrderType.ALPHABETIC) &&
                 itemType != AnswerItemType.GroupHeader &&
                 itemType != AnswerItemType.Standalone)
            {
                if (this.langObjArrayList == null)
                {
                    this.langObjArrayList = new ArrayList();
                }
                this.langObjArrayList.Add(langObj);
             }
            else if((langObj != null) && (SubHeaderOrder == TraverseOrderType.ALPHABETIC) )
            {
                if (itemType == AnswerItemType.GroupHeader || itemType == AnswerItemType.Standalone )
                {
                    if (langObjArrayListHeader == null)
                    {
                        langObjArrayListHeader =
                            new ArrayList();
                    }
                    langObjArrayListHeader.Add(langObj);
                }
            }
            // In preview mode, group headers are not registered as precodes.
            if (itemType == AnswerItemType.GroupHeader && !isPreviewMode )
            {
                if (maskId != null)
                {
                    // HybridDictionary.Add throws on a duplicate key, so the same group header id
                    // cannot be added twice outside preview mode.
                    this.groupHeaderPrecodes.Add(maskId, null);
                }
            }
            else if (itemType == AnswerItemType.GroupAnswer)
            {
                newDir.ScaleGroupId = scaleGroupId;
            } 
        }

        public virtual DirEntCollection CalculatedOrder
        {
            get
            {
                // Generation mode always returns the stored order without resolving it. Any other
                // mode lets the context decide the order, and a current context is required.
                if(RuntimeContextProvider.CurrentContext.TraverseMode == TraverseModeType.STATIC)
                    return StaticOrder;

                return RuntimeContextProvider.CurrentContext.ResolvedDirOrder(this);
            }
        }

        /// <summary>
        /// Gets a dictionary of precodes that are group headers in a directory.
        /// </summary>
        /// <value></value>
        public HybridDictionary GroupHeaderPrecodes
        {
        	get
        	{
                this.LazyDeserialization();
        		return this.groupHeaderPrecodes;
        	}
        }

		/// <summary>
		/// Gets the lang obj array list.
		/// </summary>
		/// <value>The lang obj array list.</value>
		public ArrayList LangObjArrayList {
			[global::System.Diagnostics.DebuggerStepThrough()]
			get {
				return this.langObjArrayList;
			}
		}

		/// <summary>
		/// Gets the lang obj array list header.
		/// </summary>
		/// <value>The lang obj array list header.</value>
		public ArrayList LangObjArrayListHeader
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get {
				return this.langObjArrayListHeader;
			}
		}
	}
    #endregion

    /// <summary>
	/// Represents one mask entry in a directory.
	/// </summary>
    #region public class DirEnt
    [Serializable] public class DirEnt
    {

		#region public members
		/// <summary>
		/// Mask.
		/// </summary>
        public string maskID;
        #endregion

        #region private members
        private AnswerItemType itemTypeMember;
        private int index;
        private int domainIndex;
        private int bannerIndexMember;
        private int barHeightMember;
        private string scaleGroupIdMember;
        #endregion

        /// <summary>
		/// Read-only\Internal property
		/// </summary>
		public int Index {
			[global::System.Diagnostics.DebuggerStepThrough()]
			get {
				return index;
			}
			// Setting this is internal so that DirEntCollection can renumber duplicate indexes.
			internal set {//for sorting purposes
				this.index = value;
        	} 
		}

		/// <summary>
		/// Read-only property. Index counting only Normal questions
		/// </summary>
		public int DomainIndex {
			[global::System.Diagnostics.DebuggerStepThrough()]
			get {
				return domainIndex;
			}
		}

		/// <summary>
		/// Index counting only group headers and standalone items
		/// </summary>
		public int BannerIndex {
			[global::System.Diagnostics.DebuggerStepThrough()]
			get {
				return bannerIndexMember;
			}
		}
        /// <summary>
        /// Gets the height of the bar.
        /// </summary>
        /// <value>The height of the bar.</value>
        public int BarHeight {
        	[global::System.Diagnostics.DebuggerStepThrough()]
        	get {
        		return barHeightMember;
        	}
        }

        /// <summary>
        /// Gets or sets the GroupAnswerScaleId.
        /// </summary>
        /// <value>The GroupAnswerScaleId.</value>
        public string ScaleGroupId {
        	[global::System.Diagnostics.DebuggerStepThrough()]
        	get {
        		return scaleGroupIdMember;
        	}
            set
            {
                scaleGroupIdMember = value;
            }
        }

	    /// <summary>
		/// Gets or sets the type of the item.
		/// </summary>
		/// <value>The type of the item.</value>
		public AnswerItemType ItemType {
			[global::System.Diagnostics.DebuggerStepThrough()]
			get {
				return itemTypeMember;
			}
			set
			{
				itemTypeMember = value;
			}
		}

	    /// <summary>
		/// Gets a value indicating whether this item is a group header.
		/// </summary>
		/// <value>
		/// <c>true</c> if is group header; otherwise, <c>false</c>.
		/// </value>
		public bool IsGroupHeader {
			get
			{
				return itemTypeMember == AnswerItemType.GroupHeader;
			}
		}

        /// <summary>
        /// Gets a value indicating whether this item is a standalone item.
        /// </summary>
        /// <value>
        /// <c>true</c> if it is standalone item; otherwise, <c>false</c>.
        /// </value>
        public bool IsStandaloneItem
        {
            get
            {
                return itemTypeMember == AnswerItemType.Standalone;
            }
        }
        /// <summary>
		/// Gets a value indicating whether this instance is group answer.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is group answer; otherwise, <c>false</c>.
		/// </value>
		public bool IsGroupAnswer {
			get
			{
				return itemTypeMember == AnswerItemType.GroupAnswer;
			}
		}

		/// <summary>
		/// Create an object with a mask and an index.
		/// </summary>
        public DirEnt(string maskID, int index, int domainIndex, AnswerItemType itemType) :
            this(maskID,index, domainIndex, itemType, 0, null, -1)
        {}

        /// <summary>
        /// Create an object with a mask and an index.
        /// With the bar height.
        /// </summary>
        public DirEnt(string maskID, 
                        int index,
                        int domainIndex,
                        AnswerItemType itemType,
                        int barHeight,
                        string scaleGroupId,
                        int bannerIndex)
        {
            this.init(maskID, index, domainIndex, itemType, barHeight, scaleGroupId, bannerIndex);
        }

        /// <summary>
        /// Inits the specified mask ID.
        /// </summary>
        /// <param name="maskID">The mask ID.</param>
        /// <param name="index">The index.</param>
        /// <param name="domainIndex">Index of the domain.</param>
        /// <param name="itemType">Type of the item.</param>
        /// <param name="barHeight">Height of the bar.</param>
        /// <param name="scaleGroupdId">The scale group id.</param>
        /// <param name="bannerIndex">Index of the banner.</param>
        private void init(string maskID, 
                            int index, 
                            int domainIndex, 
                            AnswerItemType itemType,
                            int barHeight,
                            string scaleGroupdId,
                            int bannerIndex)
        {
            this.maskID             = maskID;
            this.index              = index;
            this.domainIndex        = domainIndex;
            this.itemTypeMember     = itemType;
            this.barHeightMember    = barHeight;
            this.scaleGroupIdMember = scaleGroupdId;
            
            // Only group headers and standalone items keep the banner index they were given. Every
            // other item type stores -1, whatever is passed in.
            if (itemType == AnswerItemType.GroupHeader || itemType == AnswerItemType.Standalone)
                bannerIndexMember = bannerIndex;
            else bannerIndexMember = -1;
        }
    }
    #endregion

    #region public class DirEntCollection
    /// <summary>
    /// This collection tracks whether any entry needs expansion, and it keeps each entry's Index
    /// unique among the indexes it has already seen.
    /// </summary>
    [Serializable] public class DirEntCollection : System.Collections.CollectionBase
	{
        [NonSerialized]
        private bool _isexp = false;

        [NonSerialized]
	    private readonly Tortebex.Framework.Collections.Set<int> entryIndex = new Tortebex.Framework.Collections.Set<int>();

        public DirEntCollection()
        {
        }

        public DirEntCollection(System.Collections.Generic.IEnumerable<DirEnt> items)
        {
            foreach(DirEnt item in items)
                this.Add(item);
        }

		#region public functions
		/// <summary>
		/// Gets the <see cref="DirEnt"/> at the specified index.
		/// </summary>
		/// <value></value>
		public DirEnt this[int idx]
		{
			get 
			{ 
				return (DirEnt)this.InnerList[idx]; 
			}
			set 
			{ 
				this.InnerList[idx] = value; 
			}
		}

		/// <summary>
		/// Adds the specified dir entry.
		/// </summary>
		/// <param name="dirEntry">The dir entry.</param>
		public void Add(DirEnt dirEntry)
		{
            // The flag is sticky. Once an expandable or external entry has been added,
            // IsExpandable stays true.
            _isexp = _isexp ||
                     dirEntry.ItemType == AnswerItemType.ExpandableAnswer ||
                     dirEntry.ItemType == AnswerItemType.ExternalAnswer;

            // A repeated Index below Count is renumbered to the current Count. For example, adding
            // Index 1 twice to a two-entry list turns the second into Index 2. A repeated index
            // that is not below Count is kept as it is.
            if (entryIndex.Contains(dirEntry.Index) &&
                dirEntry.Index < this.Count)
            {
                dirEntry.Index = this.Count;
            }
            else
            {
                entryIndex.Add(dirEntry.Index);
            }
            this.InnerList.Add(dirEntry);
		}

		/// <summary>
		/// Gets the index of the specified dir entry.
		/// </summary>
		/// <param name="dirEntry">The dir entry.</param>
		/// <returns></returns>
		public int IndexOf(DirEnt dirEntry)
		{
		    return this.InnerList.IndexOf(dirEntry);
		}
        #endregion

        /// <summary>
        /// Controls whether or not this mask needs to be expanded.
        /// </summary>
        public bool IsExpandable
        {
            get
            {
                return _isexp;
            }
        }
        
    }
    #endregion
}
