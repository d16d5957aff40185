using System;
using System.Collections;
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.Core.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess
{
    /// <summary>
    /// Base class for all response set data access classes
    /// </summary>
    public abstract class ResponseSetBase : IResponseSet
    {
        public abstract bool ResponseControlRowCreated { get; }

        /// <summary>
        /// Called on response set close
        /// </summary>
        /// <param name="throwErrors"></param>
        public abstract void Close(bool throwErrors);

        /// <summary>
        /// Updates survey state
        /// </summary>
        /// <param name="state"></param>
        /// <param name="forward"></param>
        public abstract void SetSurveyState(int? state, bool forward);
        
        /// <summary>
        /// Clears the values of the specified declarator
        /// </summary>
        /// <param name="decl">The declarator</param>
        /// <param name="loopQual">
        /// Specified the coordinates in the multiple dimensional table for which values should
        /// be cleared. If null, all values are cleared.
        /// </param>
        public abstract void ClearDecl(Declarator decl, ArrayList loopQual, bool isInCondition);
        
        public abstract string GetStringValue(Declarator decl, ArrayList loopQualifier);

        /// <summary>
        /// Retrieves a value as it was placed during interview no matter what kind of piping or string functions applies
        /// To be used for legacy import
        /// </summary>
        public abstract string GetOriginalStringValue(Declarator decl, ArrayList loopQualifier);

        public abstract DateTime? GetDateValue(Declarator decl, ArrayList loopQualifier);
        
        /// <summary>
        /// Sets the string value to the variable specified by the declarator and loop qualifier.
        /// </summary>
        /// <param name="decl">The declarator for the column or variable.</param>
        /// <param name="loopQualifier">
        /// Specifies which iteration(s) to set. Null for non-loop variables.
        /// For non-looped variables with LoopQualifier specified, 
        /// the value is repeated for all combinations of defined iterations.
        /// </param>
        /// <param name="val">The string value. If null, a NULL value will be stored.</param>
        public abstract void SetStringValue(Declarator decl, ArrayList loopQualifier, string val);
        
        /// <summary>
        /// Sets the string value to the variable specified by the declarator and loop qualifier.
        /// </summary>
        /// <param name="decl">The declarator for the column or variable.</param>
        /// <param name="loopQualifier">
        /// Specifies which iteration(s) to set. Null for non-loop variables.
        /// For non-looped variables with LoopQualifier specified, 
        /// the value is repeated for all combinations of defined iterations.
        /// </param>
        /// <param name="val">The decimal value.</param>
        public abstract void SetDecimalValue(Declarator decl, ArrayList loopQualifier, decimal val);

        public abstract void SetDateValue(Declarator decl, ArrayList loopQual, DateTime? val);

        /// <summary>
        /// Gets the geolocation value for the column specified by the declarator and loop qualifier
        /// </summary>
        /// <param name="decl"></param>
        /// <param name="loopQualifier"></param>
        public abstract GeoPoint? GetGeolocationValue(Declarator decl, ArrayList loopQualifier);

        public abstract void SetGeolocationValue(Declarator decl, ArrayList loopQualifier, GeoPoint? geoPoint);

        public abstract DateTime? InterviewStart { get; set; }

        public abstract DateTime? InterviewEnd { get; set; }

        public abstract int? GetControlValueAsInt(string field);

        //Set first question id on last page displayed before logout
        public abstract void SetFirstQuestionOnLastPageDisplayed(string questionId);

        public abstract void SetRespondentEnvironment(SurveyChannels channels, IFormInfo formInfo);

        public abstract int? GetSurveyPackageVersion();

        public abstract void SetSurveyPackageVersion(int version);

        public abstract void SetInterviewState(string state);

        public abstract string GetInterviewState();

        public abstract string GetControlValueAsString(string s);

        public abstract bool? GetControlValueAsBool(string field);

        public abstract DateTime? GetControlValueAsDateTime(string field);

        public abstract string GetStartPageContext();

        public abstract void SetStartPageContext(string val);

        public abstract bool IsControlValueNull(string field);


        protected ResponseSetBase()
        {
        }

        public int ResponseId { get; protected internal set; }

        public virtual bool Has125DBFormatSupport
        {
            get { return false; } // default value - no support
        }

        /// <summary>
        /// Denormalized respondent id (from response control to improve query hints)
        /// </summary>
        public int RespondentId { get; protected internal set; }

        /// <summary>
        /// Inserts a empty loop row into the root loop table for the specified loop context and survey info.
        /// </summary>
        public virtual void InsertEmptyRowInRootLoopTable(ArrayList loopContext, SurveyInfo surveyInfo)
        {
            // This function is only implemented in FixedColumnResponseSet
        }

        /// <summary>
        /// Sets values to control. With the actual value for loop variables 
        /// </summary>
        /// <param name="s"></param>
        /// <param name="context"></param>
        public abstract void SetControlValue(string s, string context);

        public abstract void SetControlValue(string field, DateTime val);
        public abstract void SetControlValue(string field, int? val);
        public abstract void SetControlValue(string field, bool val);

        /// <summary>
        /// Gets the declared current survey lop context.
        /// Punches down to loop level hierarchy 
        /// </summary>
        public string[] GetLoopContext()
        {
            // Assumes GetControlValueAsString returns a non-null string for "loopstate". An empty
            // value gives an empty array rather than one empty element. For example, "1;3" gives
            // ["1","3"].
            string loopState = GetControlValueAsString("loopstate");

            return (loopState.Length > 0) ? loopState.Split(';') : new string[] { };
        }

        /// <summary>
        /// Clears values from the table for the specified statement and loop context
        /// </summary>
        /// <param name="loopStatement"></param>
        /// <param name="loopContext"></param>
        public abstract void ClearLoopStatementIterations(LoopStmt loopStatement, ArrayList loopContext);

        /// <summary>
        /// This function replicates the behavior of a setValue from the Web Interview
        /// The action is implemented here because the WIdata access classes convert some data types (e.g. datetime, decimals)
        /// and the SAVR access classes do not
        /// </summary>
        /// <param name="declarator"></param>
        /// <param name="loopQualifier"></param>
        /// <param name="val"></param>
        public void SetValue(Declarator declarator, ArrayList loopQualifier, string val)
        {
            // A null value for a decimal declarator skips this branch and is stored as a NULL
            // string by the final branch. A non-numeric value makes decimal.Parse throw.
            if ((declarator.Specifiers & DeclFlags.Decimal) != 0 && val != null)
            {
                SetDecimalValue(declarator,loopQualifier, decimal.Parse(val.Trim(), NumberFormat.NumberFormatInfo));
            }
            else if ((declarator.Specifiers & DeclFlags.Date) == DeclFlags.Date)
            {
                // An empty string stores nothing for a date, while null is passed through and
                // stored as a null date.
                if (val != string.Empty)
                {
                    SetDateValue(declarator, loopQualifier, ConvertToDateTime(val));
                }
            }
            else if ((declarator.Specifiers & DeclFlags.Geolocation) == DeclFlags.Geolocation)
            {
                // An empty or null geolocation stores nothing, so any earlier value is left in
                // place.
                if (!String.IsNullOrEmpty(val))
                {
                    SetGeolocationValue(declarator,loopQualifier, GeoPoint.ParseString(val));
                }
            }
            else if ((declarator.Specifiers & DeclFlags.String) == DeclFlags.String && StringHelper.IsInteger(val))
            {
                // String values that look like integers are normalised by
                // StringHelper.FormatInteger before they are stored.
                SetStringValue(declarator, loopQualifier, StringHelper.FormatInteger(val));
            }
            else
            {
                SetStringValue(declarator, loopQualifier, val);
            }
        }

        public virtual List<string> GetSelectedAnswers(int tableid, string outputfield)
        {
            return null;
        }

        /// <summary>
        /// Converts current date time value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static DateTime? ConvertToDateTime(string value)
        {
            var res = new DateTime?();

            if (value == null)
            {
                return res;
            }

            DateTime v;

            // Edge-case after Status resolve 
            if (Equals(RuntimeContextProvider.CurrentContext.DateCultureInfo, System.Globalization.CultureInfo.InvariantCulture)
                    && DateTime.TryParse(value, System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out v))
            {
                return v;
            }

            // Custom end date will appear this way
            if (DateTime.TryParseExact(value, "ddd MMM d yyyy", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out v))
            {
                return v;
            }
            
            res = Convert.ToDateTime(value, System.Threading.Thread.CurrentThread.CurrentCulture);

            return res;
        }

        /// <summary>
        /// Specified values are deleted from the table for the specified statement and loop context
        /// The function is used during 4.5.3 data migration to remove iterations that should not be included
        /// in one dimensional tables (i.e. after MAINLOOP & QUESTIONLOOP (in this order) have been piped to a different "quesotion groups" setup)
        /// </summary>
        /// <param name="loopStatement"></param>
        /// <param name="loopContext"></param>
        public virtual void DeleteMaskedLoopIterations(LoopStmt loopStatement, ArrayList loopContext, ICollection maskedIds)
        {
         
        }

        public virtual void ClearLoopRefVariable(VarCol vc)
        {
        }

        #region overrideable properties
        
        /// <summary>
        /// Is the response in a context of a choiceset or not
        /// </summary>
        public bool IsInCondition{get;set;}
        
        public abstract List<string> GetSelectedSearchableMultiAnswers(string questionId, Declarator declarator, ArrayList qualifyLoop);

        public void UpdateLastComplete()
        {
            // Stores local time, not UTC.
            SetControlValue("lastcomplete", DateTime.Now);
        }

        public abstract bool IsNewResponse { get; }
        public abstract bool IsLastCompleteOverTimeThreshold { get; }
        //How many loop iterations have been used by now
        public abstract int GetMaxAutoIncrementValue(LoopStmt loopStatement, ArrayList loopContext);

        //How many loop iterations are there according to looting rules - might not have been used yet
        public abstract int GetNumberOfLoopIterations(LoopStmt loopStatement, ArrayList loopContext);

        public abstract bool UpdateLastTouchedAndGetLiveQuotaStateDirectly();
        #endregion
    }
}
