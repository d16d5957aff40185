using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
    /// <summary>
    /// Defines an ExprObjExternalLookup
    /// <para>SurveyEngine attaches an instance of this class to question declarators with external lookup to provide uniform and familiar question access. The properties and methods of this class are used for design and run-time scripting, for example, when creating dynamic texts.</para>
    /// </summary>    
    public class ExprObjExternalLookup : ExprObj
    {
        private enum HierarchValueType { Label, Precode }
        /// <summary>
        /// Resolved once for the type when it is first initialised and shared by every instance, so
        /// every question and call uses the same service object.
        /// </summary>
        private static readonly IExternalDatabaseRuntimeService ExternalDatabaseService = Locator.GetService<IExternalDatabaseRuntimeService>("");
        /// <summary>
        /// Caches for domainValues and domainLabels. They are rebuilt on every call while the
        /// domain directory has a positive MaskId, because a mask can change which members are
        /// available.
        /// </summary>
        private SurveyArrayList _codes;
        private SurveyArrayList _labels;
        /// <summary>
        /// Returns <b>true</b>, because this class represents an external codes question.
        /// </summary>
        public override bool EXTERNAL
        {
            [DebuggerStepThrough]
            get{ return true; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExprObjExternalLookup"/> class.
        /// </summary>
        /// <param name="decl">The declator.</param>
        public ExprObjExternalLookup(Declarator decl) : this(decl, null)
        {
        }

        /// <summary>
        /// Extended constructor used in loops
        /// </summary>
        /// <param name="decl">The qualified declarator</param>
        /// <param name="loopQual">The loop qualifier</param>
        public ExprObjExternalLookup(Declarator decl, ArrayList loopQual) : base(decl, loopQual)
        {
        }

        /// <summary>
        /// Returns the external code of the ExprObj instance.
        /// </summary>
        /// <returns></returns>
        public override string value()
        {
            // The code is read through get(), so value() returns whatever a subclass override of
            // get() returns.
            return get();
        }

        /// <summary>
        /// Assigns code value to the exprObj object in runtime
        /// </summary>
        /// <param name="val">Code object or code value</param>
        /// <returns>Code value</returns>
        public override string set(object val)
        {
            return base.set(val);
        }

        /// <summary>
        /// Gets external data value for given column for currently selected code
        /// </summary>
        /// <param name="code">Code value. /For example '1', '2' for list or 'US', 'UK' for hierarchy</param>
        /// <param name="additionalColumnName">External table column name</param>
        /// <returns>Value of additional column for requested code</returns>
        public override string GetAdditionalColumnValue(string code, string additionalColumnName)
        {
            // Only external tables have additional columns. A hierarchy lookup throws instead of
            // returning null, so scripts learn about the misuse straight away.
            if (Decl.ExternalLookupType == (int)LormeniaConstants.ExternalLookupType.Hierarchy)
            {
                throw new System.NotSupportedException(
                    string.Format(NumberFormat, "{0} {1} does not implement GetAdditionalColumnValue for Hierarchies, only external tables", getType(), Decl.Ident));
            }
            var languageId = RuntimeContextProvider.CurrentContext.RespondentLangId;
            var tableId = Decl.ExternalLookupId;
            // The schema is found from the table id, so the one ExternalLookupId serves both as
            // the table key and as the key for finding its schema.
            int schemaId = ExternalDatabaseService.GetSchemaIdFromTableId(Decl.ExternalLookupId);
            return ExternalDatabaseService.GetUserdefinedColumnValue(schemaId, tableId, code, additionalColumnName, languageId);
        }

        /// <summary>
        /// Gets the label of the value assigned to the question.
        /// </summary>
        /// <returns>The label corresponding to the value of the question, or <b>null</b> if no value has been assigned.</returns>
        public override string valueLabel()
        {
            return valueLabel(RuntimeContextProvider.CurrentContext.RespondentLangId);
        }

        /// <summary>
        /// Gets the label of the value assigned to the question.
        /// </summary>
        /// <param name="languageId">An integer representing the ID of the language to be used for retrieving label.</param>
        /// <returns>The label corresponding to the value of the question, or <b>null</b> if no value has been assigned.</returns>
        public override string valueLabel(int languageId)
        {
            var precode = get();
            var context = RuntimeContextProvider.CurrentContext;
            string response;
            // With no code assigned, the no-response text in the requested language is returned
            // instead of null, even though the summary says null.
            if (precode != null)
            {
                if (Decl.ExternalLookupType == (int)LormeniaConstants.ExternalLookupType.Hierarchy)
                {
                    // For a hierarchy, the schema comes from the hierarchy id, and the trailing
                    // true is passed to the label lookup for every call.
                    response = ExternalDatabaseService.GetLabelByHierarchyId(ExternalDatabaseService.GetSchemaIdFromHierarchyId(this.Decl.ExternalLookupId), this.Decl.ExternalLookupId, precode, languageId, true);
                }
                else
                {
                    response= ValueLabelFromExternalTable(precode, languageId);
                }                
            }
            else
            {
                response = GetNoResponseString(languageId);
            }

            return response;
        }

        private string ValueLabelFromExternalTable(string val, int languageId)
        {
            string[] valueLabel;

            // Looks up a single code and expects a pair back, code first and label second. Any
            // other length, including an empty result, yields null.
            valueLabel = RuntimeContextProvider.CurrentContext.RetrieveExternalListContent(new[] { val }, Decl.ExternalLookupId, languageId);

            return valueLabel.Length == 2 ? valueLabel[1] : null;
        }

        /// <summary>
        /// Gets the collection of values available for selection when asking the question.
        /// </summary>
        /// <returns>An instance of SurveyArrayList containing the values available for the question.</returns>
        public override SurveyArrayList domainValues()
        {
            // Every PushContext is matched by the PopContext below. An exception thrown between
            // them skips the pop, because there is no finally.
            PushContext();
            Domain domain = Decl.Domain;

            // domainValues and domainLabels use the same rebuild rule but keep separate caches, so
            // one can be rebuilt while the other keeps its old list.
            if (_codes == null || domain.Dir.MaskId > 0)
            {
                _codes = new SurveyArrayList();
                if (Decl.ExternalLookupType == (int)LormeniaConstants.ExternalLookupType.Hierarchy)
                {
                    // This replaces the empty list created just above. For a lookup type that is
                    // neither HIERARCHY nor LIST, that empty list is what gets cached and
                    // returned.
                    _codes = GetHierarchyValues(Decl.ExternalLookupId, domain.Dir.MaskId,
                                                HierarchValueType.Precode);
                }
                else if (Decl.ExternalLookupType == (int)LormeniaConstants.ExternalLookupType.TableLookup)
                {
                    // Codes follow CalculatedOrder, the directory's computed display order, not
                    // the order of domain.Members. Each entry's Index points back into Members.
                    foreach (DirEnt de in domain.Dir.CalculatedOrder)
                    {
                        _codes.Add(domain.Members[de.Index].Ident);
                    }
                }
            }

            PopContext();
            return _codes;
        }

        /// <summary>
        /// Gets the collection of values available for selection when asking the question.
        /// </summary>
        /// <returns>An instance of SurveyArrayList containing the values available for the question.</returns>
        public override SurveyArrayList domainLabels()
        {
            PushContext();
            Domain domain = Decl.Domain;

            if (_labels == null || domain.Dir.MaskId > 0)
            {
                _labels = new SurveyArrayList();
                if (Decl.ExternalLookupType == (int)LormeniaConstants.ExternalLookupType.Hierarchy)
                {
                    _labels = GetHierarchyValues(Decl.ExternalLookupId, domain.Dir.MaskId,
                                                HierarchValueType.Label);
                }
                else if (Decl.ExternalLookupType == (int)LormeniaConstants.ExternalLookupType.TableLookup)
                {
                    foreach (DirEnt de in domain.Dir.CalculatedOrder)
                    {
                        // Labels use the respondent's current language when the list is built. If
                        // the cache is not rebuilt (MaskId is 0 or less), a later change of
                        // language still returns the labels in the old language.
                        _labels.Add(((LangObj)domain.Members[de.Index].Value).get(RuntimeContextProvider.CurrentContext.RespondentLangId));
                    }
                }
            }

            PopContext();
            return _labels;
        }

        private SurveyArrayList GetHierarchyValues(int hierarchyId, int maskId, HierarchValueType hvt)
        {
            var result = new SurveyArrayList();
            // The boolean argument chooses labels (true) or precodes (false) from one service
            // call, so values and labels come from the same query.
            result.AddRange(ExternalDatabaseService.GetHierarchyValues( hierarchyId, maskId, hvt == HierarchValueType.Label));
            return result;
        }

        /// <summary>
        /// The method <b>inc</b> compares the precode assigned to Question to the argument entered and returns <b>true</b> if they are equal and <b>false</b> if they are not.
        /// </summary>
        /// <param name="mem">A string object containing the code for comparison.</param>
        /// <returns>A boolean value, <b>true</b> if the property's arguments are equal and <b>false</b> if not.</returns>
        public override bool inc(string mem)
        {
            // Returns false when the argument is null or the question is empty. The comparison is
            // ordinal and case-sensitive, so "us" does not match "US".
            return mem != null && toBoolean() && mem.Equals(value());
        }

        /// <summary>
        /// Returns a boolean value where an <i>true</i> value indicates that at least one of the codes specified in the argument matches the current value of the question.
        /// <remarks>If no precode is assigned, or if the instance is empty the result false will returned</remarks>
        /// </summary>
        /// <param name="mems">An array of code values.</param>
        /// <returns>The boolean value <b>true</b> if <i>any</i> of the string codes specified in the method parameter matches the current value of the instance.</returns>
        public override bool any(params string[] mems)
        {
            // An empty argument list gives false here and true in none(), so any() and none() are
            // always the opposite of each other.
            foreach (string s in mems)
            {
                if (inc(s))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns a boolean value indicating if none of the members of the parameter list are equal to the instance.
        /// </summary>
        /// <param name="mems">An array of <b>string</b> with code values.</param>
        /// <returns>The boolean value <b>true</b> if none of the string objects specified as the parameter match the current value of the instance.</returns>
        public override bool none(params string[] mems)
        {
            foreach (string s in mems)
            {
                if (inc(s))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>Returns the external codes of the ExprObj instance. If the ExprObj instance is not empty the array contains one element, otherwise the returned array is empty.</summary>
        /// <returns>A <b>SurveyArrayList</b> containing the external codes of the <b>ExprObj</b> instance.</returns>
        public override SurveyArrayList members()
        {
            var elements = new SurveyArrayList();
            // A single-answer question has at most one code, so the list holds zero or one
            // element.
            if (toBoolean())
            {
                elements.Add(value());
            }
            return elements;
        }

        /// <summary>
        /// Returns the union set of the ExprObj instance and an ExprObj argument.
        /// </summary>
        /// <param name="r">The ExprObj to combine with the reference-instance</param>
        /// <returns>An ISet instance containing the union set of the two ExprObj instances.</returns>
        public override ISet union(ISet r)
        {
            // If the question is empty, the argument set r itself is returned, not a copy. For
            // example, an empty question united with {A,B} returns r.
            var leftHandSet = new Set();

            if (toBoolean())
            {
                leftHandSet.add(get());
                return leftHandSet.union(r);
            }

            return r;
        }

        /// <summary>
        /// Returns the intersection set of the ExprObj instance and an ExprObj argument.
        /// </summary>
        /// <param name="r">The ExprObj to combine with the reference-instance</param>
        /// <returns>An ISet instance containing intersection set of the two ExprObj instances.</returns>
        public override ISet isect(ISet r)
        {
            var leftHandSet = new Set();

            // If the question is empty, both the intersection and the difference are an empty set,
            // whatever r holds.
            if (toBoolean())
            {
                leftHandSet.add(get());
                return leftHandSet.isect(r);
            }

            return leftHandSet;
        }

        /// <summary>
        /// Returns the difference between the ExprObj instance and an ExprObj argument.
        /// </summary>
        /// <param name="r">The ExprObj to combine with the reference-instance</param>
        /// <returns>An ISet instance containing the difference between the two ExprObj instances.</returns>
        public override ISet diff(ISet r)
        {
            var leftHandSet = new Set();

            if (toBoolean())
            {
                leftHandSet.add(get());
                return leftHandSet.diff(r);
            }

            return leftHandSet;
        }


        /// <summary>
        /// Returns <b>1</b> (one) if the instance is not empty and <b>0</b> (nil) if the instance is empty.
        /// </summary>
        /// <returns>An integer; 1 if the instance has a value, 0 if the instance is empty</returns>
        public override int size()
        {
            return (toBoolean()) ? 1 : 0;

        }

        /// <summary>
        /// Returns external codes value of the ExprObj instance.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Scripts get the raw code. Any other display context gets the label in the
            // respondent's language.
            if (RuntimeContextProvider.CurrentContext.DisplayContext == DisplayContext.Script)
            {
                return get();
            }

            return valueLabel();
        }

        /// <summary>
        /// Returns the question-type.
        /// </summary>
        /// <returns>The string "EXTERNAL" which is the ExprObj type for questions with external codes lookup.</returns>
        public override string getType()
        {
            return "EXTERNAL";
        }
    }
}
