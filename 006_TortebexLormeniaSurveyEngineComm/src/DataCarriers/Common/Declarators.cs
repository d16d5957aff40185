/*
 * Declarators describe survey variables by ident, loop idents, domain, translated label, text,
 * instruction and a bit set of DeclSpecifiers flags; CompoundDeclarator fixes the COMPOUND flag
 * and adds a grid switch. DeclaratorCollection keeps declarators in list order with a
 * case-insensitive ident index, and DeclaratorDictionary keys them by lower-cased name. Both
 * collections serialize their contents in a nested BinaryFormatter pass whose bytes are zipped. On
 * deserialization they keep only those bytes until a member calls LazyDeserialisation, which
 * unzips them and hands them to the ISurveyPackageDeserializer service from the ServiceLocator.
 * Most of their members run that step before touching the inner storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Framework;
using Tortebex.Framework.Collections;
using Tortebex.Framework.Common; // Binary deserialise, should move to a framework

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    [Serializable]
    public class CompoundDeclarator : Declarator
    {
        private bool isGrid; //primary is ICD Grid is grid

        /// <summary>
        /// Fixes the specifiers to COMPOUND and passes 0 for both table id and size; the setters
        /// can change them afterwards.
        /// </summary>
        public CompoundDeclarator(string ident,
                                  ArrayList loopIdentifiers,
                                  Domain domain,
                                  LangObj label,
                                  LangObj text,
                                  LangObj instruction)
            : base(ident, loopIdentifiers, domain, label, DeclSpecifiers.COMPOUND, 0, 0, text, instruction)
        {
        }

        /// <summary>
        /// Not set by the constructor, so a new compound declarator reads as non-grid until this
        /// setter runs.
        /// </summary>
        public bool IsGrid
        {
            get { return isGrid; }
            set { isGrid = value; }
        }
    }

    /// <summary>
    /// Abstract base holding the state shared by every declarator kind; apart from ident, which
    /// only constructors and subclasses assign, each field has a public getter and setter.
    /// </summary>
    [Serializable]
    public abstract class Declarator
    {
        /// <summary>
        /// Specifier flags under the names the validation code tests them by.
        /// </summary>
        public const int CHECKBOX = DeclSpecifiers.DICHOTOMY;
        public const int TEXT = DeclSpecifiers.OPEN;
        public const int NUMERIC = DeclSpecifiers.NUMERIC;
        public const int CAPTUREORDER = DeclSpecifiers.CAPTUREORDER;
        public const int RANKING = DeclSpecifiers.ORDERED;

        #region Set in the constructor:

        /// <summary>
        /// Bit set of DeclSpecifiers flags; a float declarator, for instance, holds OPEN | NUMERIC
        /// = 4 | 8 = 12.
        /// </summary>
        private int specifiers;
        protected string ident;
        private ArrayList loopIdents;
        /// <summary>
        /// Both the cached string and its flag are skipped by serialization, so a deserialized
        /// object starts with the flag false and rebuilds the string on first read.
        /// </summary>
        [NonSerialized] private string loopIdentConcat;
        [NonSerialized] private bool isLoopIdentConcatRebuilt;
        private Domain domain;
        private int size; // Need to keep this around for controls that don't have network services.
        private int tableId;
        private bool isVariable;
        private bool isRecodedVariable;

        #endregion

        private LangObj label;
        private int externalLookupId;
        private int externalLookupType;
        private LangObj text;

        private LangObj instruction;

        /// <summary>
        /// Denotes whether the answer is disabled or not.
        /// </summary>
        private bool disabled;

        /// <summary>
        /// Exposed as IsHeaderAnswer; the nine-argument constructor sets it false.
        /// </summary>
        private bool isHeaderAnswerMember;

        /// <summary>
        /// Convenience overload that marks the declarator as not belonging to a header answer.
        /// </summary>
        protected Declarator(string ident,
                             ArrayList loopIdentifiers,
                             Domain domain,
                             LangObj label,
                             int specs,
                             int tableId,
                             int size,
                             LangObj text,
                             LangObj instruction)
            : this(ident, loopIdentifiers, domain, label, specs, tableId, size, text, instruction, false)
        {
        }

        /// <summary>
        /// Stores the caller's loop identifier ArrayList by reference rather than copying it.
        /// </summary>
        protected Declarator(string ident,
                             ArrayList loopIdentifiers,
                             Domain domain,
                             LangObj label,
                             int specs,
                             int tableId,
                             int size,
                             LangObj text,
                             LangObj instruction,
                             bool isHeader)
        {
            this.ident = ident;
            specifiers = specs;
            loopIdents = loopIdentifiers;
            this.domain = domain;
            this.label = label;
            this.tableId = tableId;
            this.size = size;
            this.text = text;
            this.instruction = instruction;
            isHeaderAnswerMember = isHeader;
        }

        public bool Disabled
        {
            // DebuggerStepThrough makes the debugger step over these one-line accessors.
            [DebuggerStepThrough]
            get { return disabled; }
            set { disabled = value; }
        }

        public int Specifiers
        {
            [DebuggerStepThrough]
            get { return specifiers; }
            set { specifiers = value; }
        }

        public int Size
        {
            [DebuggerStepThrough]
            get { return size; }
            set { size = value; }
        }

        public LangObj Label
        {
            [DebuggerStepThrough]
            get { return label; }
            set { label = value; }
        }

        public LangObj Text
        {
            [DebuggerStepThrough]
            get { return text; }
            set { text = value; }
        }

        public LangObj Instruction
        {
            [DebuggerStepThrough]
            get { return instruction; }
            set { instruction = value; }
        }

        public string Ident
        {
            [DebuggerStepThrough]
            get { return ident; }
        }

        /// <summary>
        /// Built once: a non-empty list gives its entries joined with a comma, an empty list gives
        /// an empty string and a null list gives null, so the three cases stay distinguishable to
        /// callers.
        /// </summary>
        public string LoopIdentConcat
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the value is built,
                // and the inner test stops a thread that waited on the lock from joining again.
                if (!isLoopIdentConcatRebuilt)
                {
                    // We can tolerate a concurrency conflict here, and it results in an
                    // unnecessary computation, so DCL is acceptable here: update the code
                    // at your own risk
                    lock (this)
                    {
                        if (!isLoopIdentConcatRebuilt)
                        {
                            if (loopIdents != null && loopIdents.Count > 0)
                            {
                                loopIdentConcat = ArrayListSupport.Join(loopIdents, ",");
                            }
                            else if (loopIdents != null)
                            {
                                loopIdentConcat = "";
                            }
                            else
                            {
                                loopIdentConcat = null;
                            }

                            // Raised last, so if Join throws, the flag stays false and the next
                            // read tries again.
                            isLoopIdentConcatRebuilt = true;
                        }
                    }
                }

                return loopIdentConcat;
            }
        }

        public int ExternalLookupId
        {
            [DebuggerStepThrough]
            get { return externalLookupId; }
            set { externalLookupId = value; }
        }

        public int ExternalLookupType
        {
            [DebuggerStepThrough]
            get { return externalLookupType; }
            set { externalLookupType = value; }
        }

        public ArrayList LoopIdents
        {
            [DebuggerStepThrough]
            get { return loopIdents; }
            set { loopIdents = value; }
        }

        public int TableId
        {
            [DebuggerStepThrough]
            get { return tableId; }
            set { tableId = value; }
        }

        public bool IsVariable
        {
            [DebuggerStepThrough]
            get { return isVariable; }
            set { isVariable = value; }
        }

        public bool IsRecodedVariable
        {
            [DebuggerStepThrough]
            get { return isRecodedVariable; }
            set { isRecodedVariable = value; }
        }

        public Domain Domain
        {
            [DebuggerStepThrough]
            get { return domain; }
            set { domain = value; }
        }

        public bool IsHeaderAnswer
        {
            [DebuggerStepThrough]
            get { return isHeaderAnswerMember; }
            set { isHeaderAnswerMember = value; }
        }
    }

    /// <summary>
    /// A strongly-typed collection of Declarator objects.
    /// </summary>
    [Serializable]
    public class DeclaratorCollection : System.Collections.CollectionBase, ISerializable
    {
        /// <summary>
        /// Ident index; it is not serialized, so it is rebuilt from InnerList the first time
        /// IdentMap is read after deserialization.
        /// </summary>
        [NonSerialized] private Dictionary<string, Declarator> identMap;
        /// <summary>
        /// Zipped payload kept after deserialization until LazyDeserialisation unpacks it; null
        /// once unpacked or when the collection was built in memory.
        /// </summary>
        private byte[] serializedList;

        /// <summary>
        /// Mapping from declarator ident to declarator. Provides quick lookup to support
        /// common operation in the engine.
        /// </summary>
        private Dictionary<string, Declarator> IdentMap
        {
            get
            {
                // Built on first use under a lock on the collection. Only declarators with a
                // non-null ident go in, and when two idents match ignoring case, the earlier one
                // in list order is kept.
                if (identMap == null)
                {
                    lock (this)
                    {
                        if (identMap == null)
                        {
                            identMap =
                                new Dictionary<string, Declarator>(StringComparer.InvariantCultureIgnoreCase);
                            foreach (Declarator decl in InnerList)
                            {
                                if (decl.Ident != null && !identMap.ContainsKey(decl.Ident))
                                {
                                    identMap.Add(decl.Ident, decl);
                                }
                            }
                        }
                    }
                }

                return identMap;
            }
        }

        /// <summary>
        /// Hides the inherited Count so any pending payload is unpacked before counting.
        /// </summary>
        public new int Count
        {
            get
            {
                LazyDeserialisation();
                return InnerList.Count;
            }
        }

        /// <summary>
        /// Tests whether the given object itself is in the list, using Equals on the elements, not
        /// whether an ident key exists.
        /// </summary>
        public bool ContainsKey(object o)
        {
            LazyDeserialisation();
            return InnerList.Contains(o);
        }

        public Declarator this[int idx]
        {
            get
            {
                LazyDeserialisation();
                return (Declarator) InnerList[idx];
            }

            set
            {
                LazyDeserialisation();
                InnerList[idx] = value;
            }
        }

        /// <summary>
        /// Walks in list order and returns the first ExpandableDeclarator whose LoopName equals
        /// LoopRef in a case-sensitive compare, or null. Reading Count unpacks any pending payload
        /// before InnerList is indexed.
        /// </summary>
        public ExpandableDeclarator getDeclByLoopRef(string LoopRef)
        {
            for (int i = 0; i < Count; i++)
            {
                Declarator decl = ((Declarator) InnerList[i]);
                if (decl is ExpandableDeclarator && ((ExpandableDeclarator) decl).LoopName == LoopRef)
                {
                    return ((ExpandableDeclarator) decl);
                }
            }

            return null;
        }

        public new IEnumerator GetEnumerator()
        {
            LazyDeserialisation();
            return base.GetEnumerator();
        }

        /// <summary>
        /// Determines whether this declarator collection contains declaratos that support expansion (external lists, looprefs).
        /// Expansion works special way and we should be able to detect it (e.g. in ModelParser.getXliKey because expansion enforces caching by LoopVars).
        /// </summary>
        public bool IsExpandable { get; private set; }

        public void Add(Declarator decl)
        {
            Add(decl, false);
        }

        /// <summary>
        /// Records expandability, indexes the ident if it is new, and appends. A declarator whose
        /// ident is already indexed is still appended, but GetDeclByMask keeps returning the
        /// earlier one.
        /// </summary>
        public void Add(Declarator decl, bool isExpandedLooprefDeclarator)
        {
            // always deserialize to ensure all declarators are in InnerList before adding...
            LazyDeserialisation();
				
            // IsExpandable only moves from false to true: once an ExpandableDeclarator or
            // ExternalDeclarator is added, it stays set.
            IsExpandable = IsExpandable || IsDeclExpandable(decl);
            if (decl.Ident != null && !IdentMap.ContainsKey(decl.Ident))
            {
                IdentMap.Add(decl.Ident, decl);
            }

            InnerList.Add(decl);
        }

        private static bool IsDeclExpandable(Declarator decl)
        {
            return (decl is ExpandableDeclarator || decl is ExternalDeclarator);
        }


        /// <summary>
        /// Appends each declarator of decls that is not already in this list, indexing new idents
        /// the same way Add does.
        /// </summary>
        public void AddRange(DeclaratorCollection decls)
        {
            // always deserialize to ensure all declarators are in decls.InnerList before adding...
            LazyDeserialisation();
				
            // Items already present are removed from decls itself, so the caller's collection
            // shrinks. i advances only for kept items because RemoveAt shifts the next item into
            // slot i; with decls = [x, y] and x already present, x is removed, y moves to index 0
            // and is kept.
            int i = 0;
            // Reading decls.Count also unpacks any pending payload of decls before its items are
            // indexed.
            while (i < decls.Count)
            {
                if (InnerList.Contains(decls[i]))
                {
                    decls.RemoveAt(i);
                }
                else
                {
                    IsExpandable = IsExpandable || IsDeclExpandable(decls[i]);
                    if (decls[i].Ident != null && !IdentMap.ContainsKey(decls[i].Ident))
                    {
                        IdentMap.Add(decls[i].Ident, decls[i]);
                    }

                    i++;
                }
            }

            // decls has been unpacked by the Count reads in the loop, so enumerating it as an
            // ICollection yields every item that survived the loop.
            InnerList.AddRange(decls);
        }

        /// <summary>
        /// Looks up by ident ignoring case and returns null when nothing matches; a null mask makes
        /// TryGetValue throw ArgumentNullException.
        /// </summary>
        public Declarator GetDeclByMask(string mask)
        {
            Declarator result;
            // Pending data is unpacked first, so the map is built from the full InnerList.
            LazyDeserialisation();
            if (!IdentMap.TryGetValue(mask, out result))
            {
                return null;
            }

            return result;
        }

        public void TrimToSize()
        {
            LazyDeserialisation();
            InnerList.TrimToSize();
        }

        #region ISerializable Members

        /// <summary>
        /// Writes version 3. Inside the nested pass marked by the InLazySerialization context, the
        /// list is written as it is. Otherwise the list is serialized into a side stream carrying
        /// that marker, zipped and stored as a byte array, so collections nested inside the
        /// declarators are not zipped a second time.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Unpacks first, so a collection that was deserialized but never read is written with
            // its full contents.
            LazyDeserialisation();
            info.AddValue("__version", 3);

            if ((string) context.Context == "InLazySerialization")
            {
                info.AddValue("innerlist", InnerList, typeof(ArrayList));
                info.AddValue("zipped", false);
                info.AddValue("isExpandable", IsExpandable);
                return;
            }

            // It appears that the .NET BinaryFormatter doesn't reuse the serialization
            // stream object in vain attempts to improve performance: this means that
            // using a temporary stream here to zip the binary data doesn't hit GC much
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream preZipMs = new MemoryStream();
            bf.Context = new StreamingContext(StreamingContextStates.All, "InLazySerialization");
            bf.Serialize(preZipMs, InnerList);
            byte[] binString = new Zipper().ByteArray2ByteArray(preZipMs.ToArray());
            preZipMs.Close();

            info.AddValue("innerlist", binString, typeof(byte[]));
            info.AddValue("zipped", true);
            info.AddValue("isExpandable", IsExpandable);
        }

        #endregion

        [DebuggerStepThrough]
        public DeclaratorCollection()
        {
        }

        /// <summary>
        /// Data without a __version entry is the oldest format and goes to BinarySerializeHelper.
        /// From version 2 on, a zipped payload is only stored for later; the expandable flag exists
        /// only from version 3, so older data leaves IsExpandable false.
        /// </summary>
        protected DeclaratorCollection(SerializationInfo info, StreamingContext context)
        {
            int version;
            try
            {
                // GetInt32 throws SerializationException when the entry is absent, which is how
                // version 1 data is recognised.
                version = info.GetInt32("__version");
            }
            catch (SerializationException)
            {
                version = 1;
            }

            if (version > 1)
            {
                if (info.GetBoolean("zipped"))
                {
                    serializedList = (byte[]) info.GetValue("innerlist", typeof(byte[]));
                    if (version >= 3)
                    {
                        IsExpandable = (bool) info.GetValue("isExpandable", typeof(bool));
                    }

                    return;
                }

                ArrayList temp = (ArrayList) info.GetValue("innerlist", typeof(ArrayList));
                InnerList.AddRange((ICollection) temp);
                if (version >= 3)
                {
                    IsExpandable = (bool) info.GetValue("isExpandable", typeof(bool));
                }
            }
            else
            {
                BinarySerializeHelper.SetObjectData(this, info, context);
            }
        }

        /// <summary>
        /// Unpacks at most once per payload: the bytes are unzipped, turned back into an ArrayList
        /// by the located ISurveyPackageDeserializer and appended to InnerList, and then the field
        /// is cleared.
        /// </summary>
        private void LazyDeserialisation()
        {
            if (serializedList == null)
            {
                return;
            }

            lock (this)
            {
                if (serializedList == null)
                {
                    return;
                }

                byte[] zipped = new UnZipper().ByteArray2ByteArray(serializedList);
                var bs = ServiceLocator.Locator.GetService<ISurveyPackageDeserializer>("");
                ArrayList temp = bs.Deserialize<ArrayList>(zipped);

                InnerList.AddRange((ICollection) temp);

                // Cleared only after the append succeeds, so if unzipping or deserializing throws,
                // the payload stays and the next access tries again.
                serializedList = null;
            }
        }
    }


    /// <summary>
    /// A strongly-typed collection of DictionaryEntry objects.
    /// </summary>
    [Serializable]
    public class DeclaratorDictionary : System.Collections.DictionaryBase, ISerializable
    {
        /// <summary>
        /// Zipped table payload awaiting LazyDeserialisation; null once unpacked or when the
        /// dictionary was built in memory.
        /// </summary>
        private byte[] serializedTable;

        #region Overidden methods

        public int Count
        {
            get
            {
                LazyDeserialisation();
                return InnerHashtable.Count;
            }
        }

        /// <summary>
        /// Returns whichever entry the hashtable enumerator yields first, which follows hash order
        /// rather than insertion order; throws InvalidOperationException when the dictionary is
        /// empty.
        /// </summary>
        public Declarator First
        {
            get
            {
                LazyDeserialisation();
                IDictionaryEnumerator de = InnerHashtable.GetEnumerator();
                if (de.MoveNext() == false || de.Current == null)
                {
                    throw new InvalidOperationException("The DeclaratorDictionary is empty");
                }

                return (Declarator) ((DictionaryEntry) de.Current).Value;
            }
        }

        /// <summary>
        /// Keys are lower-cased with the invariant culture on both read and write, so Q1 and q1
        /// name the same entry. A missing key returns null, and a null key throws from ToLower.
        /// </summary>
        public Declarator this[String key]
        {
            get
            {
                LazyDeserialisation();
                return (Declarator) InnerHashtable[key.ToLower(CultureInfo.InvariantCulture)];
            }

            set
            {
                LazyDeserialisation();
                InnerHashtable[key.ToLower(CultureInfo.InvariantCulture)] = value;
            }
        }

        public new IDictionaryEnumerator GetEnumerator()
        {
            LazyDeserialisation();
            return base.GetEnumerator();
        }

        public ICollection Values
        {
            get
            {
                LazyDeserialisation();
                return InnerHashtable.Values;
            }
        }

        #endregion

        /// <summary>
        /// Goes through the indexer, so an existing key is replaced rather than rejected; the
        /// indexer lower-cases the key again with the same result.
        /// </summary>
        public void Add(String key, Declarator decl)
        {
            this[key.ToLower(CultureInfo.InvariantCulture)] = decl;
        }

        #region ISerializable Members

        /// <summary>
        /// Same scheme as DeclaratorCollection.GetObjectData, but it writes version 2 and no
        /// expandable flag.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            LazyDeserialisation();
            info.AddValue("__version", 2);
            if ((string) context.Context == "InLazySerialization")
            {
                info.AddValue("innerhashtable", InnerHashtable, typeof(Hashtable));
                info.AddValue("zipped", false);
                return;
            }

            // It appears that the .NET BinaryFormatter doesn't reuse the serialization
            // stream object in vain attempts to improve performance: this means that
            // using a temporary stream here to zip the binary data doesn't hit GC much
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream preZipMs = new MemoryStream();
            bf.Context = new StreamingContext(StreamingContextStates.All, "InLazySerialization");
            bf.Serialize(preZipMs, InnerHashtable);
            // MemoryStream.ToArray still returns the written bytes after Close, so zipping after
            // closing works.
            preZipMs.Close();

            byte[] zipped = new Zipper().ByteArray2ByteArray(preZipMs.ToArray());
            info.AddValue("innerhashtable", zipped, typeof(byte[]));
            info.AddValue("zipped", true);
        }

        #endregion

        /// <summary>
        /// Same once-only unpacking as in the collection; entries are copied key by key into
        /// InnerHashtable, replacing any entry already stored under the same key.
        /// </summary>
        private void LazyDeserialisation()
        {
            if (serializedTable == null)
            {
                return;
            }

            lock (this)
            {
                if (serializedTable == null)
                {
                    return;
                }

                byte[] zipped = new UnZipper().ByteArray2ByteArray(serializedTable);
                var bs = ServiceLocator.Locator.GetService<ISurveyPackageDeserializer>("");
                Hashtable temp = bs.Deserialize<Hashtable>(zipped);

                foreach (string key in temp.Keys)
                {
                    InnerHashtable[key] = temp[key];
                }

                serializedTable = null;
            }
        }

        public DeclaratorDictionary()
        {
        }

        /// <summary>
        /// Version handling mirrors DeclaratorCollection. Keys are copied exactly as stored, and
        /// they were lower-cased by the indexer when first written.
        /// </summary>
        protected DeclaratorDictionary(SerializationInfo info, StreamingContext context)
        {
            int version;
            try
            {
                version = info.GetInt32("__version");
            }
            catch (SerializationException)
            {
                version = 1;
            }

            if (version > 1)
            {
                if (info.GetBoolean("zipped"))
                {
                    serializedTable = (byte[]) info.GetValue("innerhashtable", typeof(byte[]));
                    return;
                }

                Hashtable temp = (Hashtable) info.GetValue("innerhashtable", typeof(Hashtable));
                foreach (string key in temp.Keys)
                {
                    InnerHashtable[key] = temp[key];
                }
            }
            else
            {
                BinarySerializeHelper.SetObjectData(this, info, context);
            }
        }
    }
}
