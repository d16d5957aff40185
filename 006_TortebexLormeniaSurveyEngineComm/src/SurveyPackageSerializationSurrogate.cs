/*
 * Provides the serialization surrogate and the type list used when a SurveyPackage graph goes
 * through a formatter. GetSurrogateSelector walks the static types array and registers this
 * instance, for all streaming contexts, for each listed type that derives from CollectionBase or
 * DictionaryBase. The surrogate's two methods hand the actual work to BinarySerializeHelper.
 * CheckThatAllTypesAreIncluded compares a caller's type list against the same array and throws
 * SurveyEngineException naming every type missing from it.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Framework.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Routes serialization of the listed collection types through BinarySerializeHelper instead
    /// of the default formatter handling. Types not in the list are not given this surrogate by
    /// GetSurrogateSelector.
    /// </summary>
    public sealed class SurveyPackageSerializationSurrogate : ISerializationSurrogate
    {
        // Method called to serialize an object.
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context) 
        {
            // BinarySerializeHelper writes the data of obj into info. The SecurityPermission
            // demand requires the calling stack to hold SerializationFormatter permission wherever
            // code access security is enforced.
            BinarySerializeHelper.GetObjectData(obj, info, context);
        }
		
        // Method called to deserialize an object.
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            // Fills the instance the formatter already allocated rather than creating a new one.
            // Returning that same obj tells the formatter to keep using it in the object graph.
            BinarySerializeHelper.SetObjectData(obj, info, context);
            return obj;
        }

        /// <summary>
        /// Registers the listed collection types only: their CollectionBase and DictionaryBase
        /// bases are not serializable on .NET, while the other listed types serialize by
        /// themselves, and a surrogate on those would break the reference cycles of the package
        /// (a question and its statement point at each other).
        /// </summary>
        public SurrogateSelector GetSurrogateSelector()
        {
            // A fresh selector is built on each call; selectors from separate calls share nothing
            // but this surrogate instance.
            SurrogateSelector ss = new SurrogateSelector();
            foreach (Type type in types)
            {
                // Example: SurveyPackage, the first listed type, derives from neither base class,
                // so it is skipped and serialized by the formatter's own handling.
                if (typeof(CollectionBase).IsAssignableFrom(type) || typeof(DictionaryBase).IsAssignableFrom(type))
                {
                    // StreamingContextStates.All makes the registration match whatever context the
                    // formatter is created with.
                    ss.AddSurrogate(type, new StreamingContext(StreamingContextStates.All), this);
                }
            }

            // Callers attach this to a formatter's SurrogateSelector. Any type without a
            // registration here falls through to ordinary serialization.
            return ss;
        }

        /// <summary>
        /// The check runs one way only: a type listed in types but absent from includedTypes passes
        /// unnoticed, while any included type missing from types fails it.
        /// </summary>
        public static void CheckThatAllTypesAreIncluded(Type[] includedTypes)
        {
            // ArrayList.Contains compares with Equals, so each Type must be the very same runtime
            // type as an entry in types; a base class or subclass of a listed type does not count.
            ArrayList allTypes = new ArrayList(types);
            System.Collections.Specialized.StringCollection wrongList = new System.Collections.Specialized.StringCollection();
            // A null includedTypes throws NullReferenceException here; an empty array passes
            // without error.
            foreach (Type type in includedTypes)
            {
                if (!allTypes.Contains(type))
                {
                    // A type repeated in includedTypes is added once per occurrence, so it appears
                    // that many times in the message.
                    wrongList.Add(type.FullName);
                }
            }

            // Missing types are collected first so that one exception reports all of them rather
            // than stopping at the first.
            if (wrongList.Count > 0)
            {
                System.Text.StringBuilder message = new System.Text.StringBuilder();
                // Worked example: two missing types A and B produce "Types\nA\nB\nwas not included
                // in types collection in SurveyPackageSerializationSurrogate.cs\n"; a single
                // missing type gives "Type\n" as the heading instead.
                message.Append("Type" + (wrongList.Count == 1 ? "\n" : "s\n"));
                foreach (string s in wrongList)
                {
                    message.Append(s + "\n");
                }

                message.Append("was not included in types collection in SurveyPackageSerializationSurrogate.cs\n");

                // The exception carries the whole built message, so callers see every missing full
                // type name at once.
                throw new SurveyEngineException(message.ToString());
            }
        }
        
        /// <summary>
        /// Both GetSurrogateSelector and CheckThatAllTypesAreIncluded read this one array. A type
        /// passed to the check must appear here or the check throws, and a listed type gets the
        /// surrogate only if it derives from CollectionBase or DictionaryBase.
        /// </summary>
        private static Type[] types = 
        {
            typeof(Tortebex.Lormenia.SurveyEngine.Common.SurveyPackage),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.SurveyInfo),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.StateMachine),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.SurveyLayout),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.PageMaster),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.QuestionLayout),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.LangObj),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_SectionCollection),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_StateDictionary),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree.QuestionStmt),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree.LoopStmt),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.ConstraintCollection),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.NormalDeclarator),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_Section),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_CClr),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_BgXfer),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_State),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.ListLayout),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.GridLayout),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.DirEntCollection),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.Domain),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_StateCollection),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_ActionCollection),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.VarCol),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.CompoundDeclarator),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.LogicalConstraint),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.NumConstraint),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.XssSafeConstraint),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.SizeConstraint),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.ControlMultiItemsSelectedConstraint),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.ControlMultiSumConstraint),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.ScriptConstraint),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.XlatStr),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.SimpleBanner),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.NestedBanner),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.LayoutBox),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.DirEnt),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.DomainMember),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_SJmp),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_Display),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_Status),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_Cnd),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_Jmp),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_Stop),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_Exit),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_PreProc),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_Store),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_CReq),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_ErrJmp),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_Script),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_VScript),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_Loop),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_CRg),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_CRank),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_CSize),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_CNum),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_CheckXssSafe),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSMControlMultiItemsSelected),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_CSpec),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_CExcl),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_Start),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.SimpleBannerCollection),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.FSM_Page),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree.ScriptStmt),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.VisualElementCollection),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.ClientScript),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.XlatStrExpr),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.BoolFact),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.RangeFact),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Label),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.NumFact),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.XssSafeFact),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.SizeFact),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.SpecFact),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.OpenInput),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.CheckInput),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.DropDown),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.RankInput),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Info),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree.InfoStmt),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.PageMasterDictionary),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.QuestionLayoutDictionary),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.PageLayoutDictionary),
            typeof(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree.CodeFragments)
        };
    }
}
