/*
 * Keeps the values a survey page works with for each declarator. There are three stores: raw
 * posted text in a buffer filled from the request, transient values held only in memory, and
 * stored responses read and written through the IResponseSet given to SetResponseSetCache. Display
 * reads take the buffered text when the error flag is set and the declarator is enabled, so
 * rejected input is shown again; otherwise they take the stored response. Writes and clears flush
 * the expression cache first, skip capture-order declarators in reviewing mode, and raise
 * AfterResponseUpdated with the new and old values. Loop positions are resolved through
 * LoopContextManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;

using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.Core.Common;
using DeclaratorSpecifiers = Tortebex.Lormenia.LormeniaConstants.DeclaratorSpecifiers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    public class BufferManager
    {
        /// <summary>
        /// Subscribers receive the declarator together with the new value and the value it
        /// replaced.
        /// </summary>
        public delegate void AfterResponseUpdatedHandler(object sender, ResponseUpdatedArgs args);

        readonly ErrorManager errorManager;
        readonly ExprObjRequestCache exprObjRequestCache;
        readonly IFormInfo requestInfo;
        readonly LoopContextManager loopContextManager;
        private IResponseSet rs;
        /// <summary>
        /// GetBuffer caches request values here under the safe element name, while SetBuffer writes
        /// under the declarator ident.
        /// </summary>
        private Hashtable buffer = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Holds values of Trans declarators, which never reach the response set.
        /// </summary>
        private Hashtable transients = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Only the presence of a key is checked, by IsNoStore.
        /// </summary>
        private Hashtable nostore = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
        readonly IReviewingManager _reviewingManager;

        internal BufferManager(IFormInfo requestInfo, LoopContextManager loopContextManager, ErrorManager errorManager, ExprObjRequestCache exprObjRequestCache, IReviewingManager reviewingManager)
        {
            this.requestInfo = requestInfo;
            this.loopContextManager = loopContextManager;
            this.errorManager = errorManager;
            this.exprObjRequestCache = exprObjRequestCache;
            _reviewingManager = reviewingManager;
        }

        /// <summary>
        /// May stay null. Most reads then return null, but the loop, clear and selected-answer
        /// methods dereference it without a check.
        /// </summary>
        internal void SetResponseSetCache(IResponseSet rs)
        {
            this.rs = rs;
        }

        public Hashtable Transients
        {
            get { return transients; }
        }

        public string GetDispValue(Declarator decl)
        {
            // With the error flag set and the declarator enabled, the respondent's last input is
            // shown rather than the stored response.
            return (errorManager.ErrorFlag && !decl.Disabled) ? GetBuffer(decl) : GetResponse(decl, null);
        }

        /// <summary>
        /// Uses the same choice as GetDispValue; buffered text that is empty or cannot be parsed as
        /// a date gives null instead of throwing.
        /// </summary>
        public DateTime? GetDateDispValue(Declarator decl) 
        {
            if (errorManager.ErrorFlag && !decl.Disabled)
            {
                string internalValue = GetBuffer(decl);
                if (String.IsNullOrEmpty(internalValue))
                {
                    return null;
                }

                try
                {
                    return ResponseSetBase.ConvertToDateTime(internalValue);
                }
                catch(FormatException)
                {
                    return null;
                }
            }

            return GetDateResponse(decl, null);
        }


        public string GetSafeElementName(string elementName)
        {
            // Null or empty names are returned unchanged.
            if (String.IsNullOrEmpty(elementName))
        		return elementName;

            // Inline survey callbacks prefix the project id, so project "P1" and element "q1" give
            // "P1_q1".
            return (!String.IsNullOrEmpty(elementName) && requestInfo.IsInlineSurveyCallback ? requestInfo.ProjectId + "_" : String.Empty ) + elementName;
        }        
        
        /// <summary>
        /// Returns the cached value or the posted request value. Checkboxes absent from the post
        /// become "0", and numeric text is normalised to a dot decimal separator.
        /// </summary>
        public string GetBuffer(Declarator decl)
        {
            string safeName = GetSafeElementName(decl.Ident);
            string val = (string)buffer[safeName];
            if (val == null)
            {
                string value = requestInfo.GetString(safeName);
                if (value != null)
                {
                    val = value;
                    // For discrete or delkey-masked declarators, an empty posted string counts as
                    // no answer and is not cached.
                    if ((decl.Specifiers & (DeclaratorSpecifiers.Discrete | DeclaratorSpecifiers.DelkeyMask))
                        != 0 && val.Length == 0)
                        val = null;
                }
                else if ((decl.Specifiers & DeclaratorSpecifiers.Checkbox) != 0)
                {
                    // An unchecked checkbox is not posted, so its absence is read as "0".
                    val = "0";
                }
                else
                {
                    val = null;
                }
                // Only non-null values are cached, so a later call reads the request again.
                if (val != null)
                {
                    buffer[safeName] = val;
                }
            }
            else if ((decl.Specifiers & (DeclaratorSpecifiers.Memo | DeclaratorSpecifiers.DelkeyMask))
                    != 0 && val.Length == 0)
            {
                // On a cache hit, an empty string for memo or delkey-masked declarators is
                // reported as no answer.
                val = null;
            }
            if ((decl.Specifiers & DeclaratorSpecifiers.Numeric) != 0 && !String.IsNullOrEmpty(val))
            {
                // In a culture that uses a comma, "3,5" becomes "3.5".
                val = val.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                if (val.StartsWith("."))
                {
                    // A leading dot is parsed with en-US and reformatted, so ".5" becomes "0.5".
                    CultureInfo invariantCulture = CultureInfo.GetCultureInfo("en-US");
                    double doubleval;
                    if (Double.TryParse(val, NumberStyles.AllowDecimalPoint, invariantCulture, out doubleval).Equals(true))
                    {
                        val = doubleval.ToString(invariantCulture);
                    }
                }
            }
            return val;
        }

        public string GetResponse(Declarator decl)
        {
            return GetResponse(decl, null);
        }
        /// <summary>
        /// Trans declarators are answered from transients. Other declarators come from the response
        /// set by type: date, geolocation, or string.
        /// </summary>
        public string GetResponse(Declarator decl, ArrayList loopQualArg)
        {
            string val = null;
            ArrayList loopQualifier = loopContextManager.QualifyLoop(decl.LoopIdents, loopQualArg);
            object resp;
                if ((decl.Specifiers & DeclaratorSpecifiers.Trans) != 0)
                {
                    // Looked up by the raw ident and returned without numeric adjustment.
                    resp = transients[decl.Ident];
                    if (resp != null)
                        val = resp.ToString();
                    return val;
                }
                else if (rs == null)
                    return null;

                if ((decl.Specifiers & DeclaratorSpecifiers.Date) == DeclaratorSpecifiers.Date)
                {
                    resp = rs.GetDateValue(decl, loopQualifier);
					// A missing date gives an empty string rather than null; a present one uses
					// the current culture's short date pattern.
					val = resp == null ? String.Empty : String.Format(Thread.CurrentThread.CurrentCulture, "{0:d}", resp);
                }
                else if ((decl.Specifiers & DeclaratorSpecifiers.Geolocation) == DeclaratorSpecifiers.Geolocation)
                {
                    GeoPoint? vresp = rs.GetGeolocationValue(decl, loopQualifier);
                    // A missing point gives an empty string.
                    val = vresp.HasValue ? vresp.Value.ToInvariantString() : String.Empty;
                }
                else
                {
                    val = rs.GetStringValue(decl, loopQualifier);
                }
                if ((val != null) && ((decl.Specifiers & DeclaratorSpecifiers.Numeric) != 0) && val.StartsWith("."))
                {
                    // Gives stored numerics a leading zero, so ".5" becomes "0.5".
                    val = String.Concat("0", val);
                }
            
            return val;
        }

        /// <summary>
        /// Returns null for non-date declarators or when no response set is attached.
        /// </summary>
        public DateTime? GetDateResponse(Declarator decl, ArrayList loopQualArg)
        {
            ArrayList loopQualifier = loopContextManager.QualifyLoop(decl.LoopIdents, loopQualArg);

            if ((decl.Specifiers & DeclaratorSpecifiers.Date) == DeclaratorSpecifiers.Date)
            {
                return rs == null ? (DateTime?) null : rs.GetDateValue(decl, loopQualifier);
            }
            return null;
        }

        public void SetResponse(Declarator decl, string val)
        {
            SetResponse(decl, null, val);
        }

        /// <summary>
        /// Skips capture-order declarators in reviewing mode without raising the event. Trans
        /// values go to transients and other values go to the response set if one is attached. The
        /// event is raised whenever the reviewing check passes.
        /// </summary>
        public void SetResponse(Declarator decl, ArrayList loopQualArg, string val)
        {
            if (_reviewingManager.IsCaptureOrderInReviewingMode(decl))
                return;

            // Any cached expression results may depend on the value being changed.
            exprObjRequestCache.Flush();
            string oldVal = null;

            // The old value is read only when someone subscribes to the event, which avoids an
            // extra read.
            var loopQualifier = loopContextManager.QualifyLoop(decl.LoopIdents, loopQualArg);

            // ReSharper disable once UseNullPropagation
            if (AfterResponseUpdated != null)
                oldVal = rs == null ? null : rs.GetStringValue(decl, loopQualifier);

            if ((decl.Specifiers & DeclaratorSpecifiers.Trans) != 0)
            {
                transients[decl.Ident] = val;
            }
            else if (rs != null)
            {
                rs.SetValue(decl, loopQualifier, val);
            }

            // ReSharper disable once UseNullPropagation
            if (AfterResponseUpdated != null)
                AfterResponseUpdated(this, new ResponseUpdatedArgs(decl, val, oldVal));
        }

        /// <summary>
        /// Returns the previously buffered value, which is null if there was none.
        /// </summary>
        public string SetBuffer(Declarator decl, string val)
        {
            exprObjRequestCache.Flush();
            string oldVal = (string)buffer[decl.Ident];
            buffer[decl.Ident] = val;
            return oldVal;
        }

        /// <summary>
        /// Puts back the value originally loaded, through SetResponse so the reviewing and event
        /// rules still apply. A FormatException makes it store null instead. The declarator is
        /// marked in either case.
        /// </summary>
        public void SetNoStore(Declarator decl)
        {
            try
            {
                ArrayList loopQualifier = loopContextManager.QualifyLoop(decl.LoopIdents, null);
                SetResponse(decl, rs == null ? null : rs.GetOriginalStringValue(decl, loopQualifier));
            }
            catch (FormatException) // clear buffer to undefined responses (default)
            {
                SetResponse(decl, null);
            }
            nostore[decl.Ident] = true;
        }

        public bool IsNoStore(Declarator decl)
        {
            // True once SetNoStore has run for this ident; nothing shown here removes the mark.
            return nostore[decl.Ident] != null;
        }

        /// <summary>
        /// Requires the response set to be attached.
        /// </summary>
        internal string[] GetLoopContextFromDB()
        {
            return rs.GetLoopContext();
        }

        internal void DeleteMaskedLoopIterations(LoopStmt loopStmt, ArrayList loopContext, ArrayList maskedIds)
        {
            // Deleting iterations changes values that cached expressions may hold.
            exprObjRequestCache.Flush();
            rs.DeleteMaskedLoopIterations(loopStmt, loopContext, maskedIds);
        }

        internal void ClearLoopStatementIterations(LoopStmt loopStmt, ArrayList loopContext)
        {
            exprObjRequestCache.Flush();
            rs.ClearLoopStatementIterations(loopStmt, loopContext);
        }

        /// <summary>
        /// Clears the loop reference variable, then each enabled, non-header declarator in the
        /// collection. Capture-order declarators in reviewing mode are skipped, as are mapped
        /// declarators during dynamic question callbacks.
        /// </summary>
        public void AddClearDeclarators(VarCol vc, bool isInCondition, bool IsDynamicQuestionCallback)
        {
            exprObjRequestCache.Flush();
            rs.ClearLoopRefVariable(vc);
            foreach (Declarator decl in vc.Decls)
            {
                if (_reviewingManager.IsCaptureOrderInReviewingMode(decl))
                    continue;

                if (decl is MappedDeclarator && IsDynamicQuestionCallback)
                    continue;

                if (!decl.Disabled && !decl.IsHeaderAnswer)
                {
                    ArrayList loopContext = loopContextManager.QualifyLoop(decl.LoopIdents, null);
                    string oldVal = null;

                    // ReSharper disable once UseNullPropagation
                    if (AfterResponseUpdated != null)
                        oldVal = rs.GetStringValue(decl, loopContext);

                    // isInCondition is passed through to the response set's clear.
                    rs.ClearDecl(decl, loopContext, isInCondition);

                    // ReSharper disable once UseNullPropagation
                    if (AfterResponseUpdated != null)
                    {
                        // Reports what the response set holds after clearing rather than assuming
                        // null.
                        var value = rs.GetStringValue(decl, loopContext);
                        AfterResponseUpdated(this, new ResponseUpdatedArgs(decl, value, oldVal));
                    }
                }
            }
        }

        public int GetMaxAutoIncrementValue(LoopStmt loopStmt, ArrayList loopContext)
        {
            //This does not read from cache and does not set values in the cache.
            return rs.GetMaxAutoIncrementValue(loopStmt, loopContext);
        }

        public int GetNumberOfLoopIterations(LoopStmt loopStmt, ArrayList loopContext)
        {
            //This does not read from cache and does not set values in the cache.
            return rs.GetNumberOfLoopIterations(loopStmt, loopContext);
        }

        /// <summary>
        /// Raised by SetResponse and AddClearDeclarators.
        /// </summary>
        public event AfterResponseUpdatedHandler AfterResponseUpdated;

		/// <summary>
		/// Returns null when no response set is attached or the declarator is not a geolocation.
		/// </summary>
		public GeoPoint? GetGeolocationResponse(Declarator decl, ArrayList loopQualArg)
        {
            if (rs == null)
                return null;
			
            ArrayList loopQualifier = loopContextManager.QualifyLoop(decl.LoopIdents, loopQualArg);
            if ((decl.Specifiers & DeclaratorSpecifiers.Geolocation) == DeclaratorSpecifiers.Geolocation)
            {
                return rs.GetGeolocationValue(decl, loopQualifier);
            }
            return null;
        }

        public string GetStartPageContext()
        {
            return rs == null ? null : rs.GetStartPageContext();
        }

        /// <summary>
        /// Does nothing when no response set is attached.
        /// </summary>
        public void SetStartPageContext(string value)
        {
            if(rs == null)
                return;

            rs.SetStartPageContext(value);
        }

        public List<string> GetSelectedAnswers(string currentQuestionId, Declarator declarator)
        {
            // Uses the current loop context only, with no extra qualifier.
            return rs.GetSelectedSearchableMultiAnswers(currentQuestionId, declarator, loopContextManager.QualifyLoop(declarator.LoopIdents, null));
        }
    }
}
