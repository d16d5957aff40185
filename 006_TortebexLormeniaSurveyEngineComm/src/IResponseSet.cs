using Tortebex.Lormenia.Core.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Contains methods for setting and getting survey data.
    /// </summary>
    public interface IResponseSet
    {
        /// <summary>
        /// Insert a empty row in response table(RootLooptable) where respondent  stops interview
        /// </summary>
        void InsertEmptyRowInRootLoopTable(ArrayList loopContext, SurveyInfo surveyInfo);

        /// <summary>
        /// Marks the response as being in a condition. This is used to calculate "push
        /// to level" on loops.
        /// </summary>
        /// <remarks>
        /// Push to level is calculated on a leaveloop event in the response set. Since
        /// conditions evaluate within loops, setting this flag while a condition is
        /// evaluating will allow for the "pushed" loop iterations to be created.
        /// </remarks>
        bool IsInCondition { get; set; }

        /// <summary>
        /// Updates the state value of the response.
        /// </summary>
        /// <param name="state">
        /// A state value, or null.
        /// </param>
        /// <param name="forward">True if the state is due to the running
        /// interview exercising a forward-ordering rule, false if the
        /// state is being set due to a time-out, as when a web browser window is
        /// closed by the respondent.
        /// </param>
        void SetSurveyState(int? state, bool forward);

        /// <summary>
        /// Clears the reference declarator's response for the given loop iteration.
        /// </summary>
        void ClearDecl(Declarator decl, ArrayList loopQual, bool isInCondition);

        /// <summary>
        /// Clears the loop ordering info for a variable collection if the first variable in it is a loop reference.
        /// Should be called when clearing a variable collection after a recursive escape loop run.
        /// </summary>
        void ClearLoopRefVariable(VarCol vc);

        /// <summary>
        /// Reads the stored answer for the declarator in the iteration named by the loop qualifier;
        /// the qualifier picks the row, so the same declarator gives different values in different
        /// iterations.
        /// </summary>
        string GetStringValue(Declarator decl, ArrayList loopQualifier);

        /// <summary>
        /// Pairs with GetStringValue and takes the same declarator and qualifier; keep both in step
        /// when changing how answers are keyed.
        /// </summary>
        string GetOriginalStringValue(Declarator decl, ArrayList loopQualifier);

        /// <summary>
        /// Nullable so that an unanswered or missing date can be told apart from a real date.
        /// </summary>
        DateTime? GetDateValue(Declarator decl, ArrayList loopQualifier);

        void SetStringValue(Declarator decl, ArrayList loopQualifier, string val);

        void SetDecimalValue(Declarator decl, ArrayList loopQualifier, decimal val);

        /// <summary>
        /// Passing null for val is allowed by the nullable type and leaves the date without a
        /// value.
        /// </summary>
        void SetDateValue(Declarator decl, ArrayList loopQualifier, DateTime? val);

        /// <summary>
        ///Sets or gets the time when the interview started.
        /// </summary>
        DateTime? InterviewStart { get; set; }

        /// <summary>
        ///Sets or gets the time when the interview ended. 
        /// </summary>
        DateTime? InterviewEnd { get; set; }

        /// <summary>
        /// Control values are per-response fields looked up by name, separate from answers keyed by
        /// declarator and loop iteration.
        /// </summary>
        int? GetControlValueAsInt(string field);

        string GetControlValueAsString(string field);

        bool? GetControlValueAsBool(string field);

        DateTime? GetControlValueAsDateTime(string name);

        string GetStartPageContext();

        void SetStartPageContext(string val);

        /// <summary>
        /// Lets callers tell an unset control field apart from a stored default before they read
        /// it.
        /// </summary>
        bool IsControlValueNull(string field);

        /// <summary>
        /// There are four SetControlValue overloads; only the int one takes null, so the other
        /// overloads cannot clear a field.
        /// </summary>
        void SetControlValue(string field, int? val);

        void SetControlValue(string field, string val);

        void SetControlValue(string field, DateTime val);

        void SetControlValue(string field, bool val);

        void SetFirstQuestionOnLastPageDisplayed(string questionId);

        void SetRespondentEnvironment(SurveyChannels channels, IFormInfo formInfo);

        int? GetSurveyPackageVersion();

        void SetSurveyPackageVersion(int version);

        string[] GetLoopContext();

        void SetInterviewState(string state);

        string GetInterviewState();

        /// <summary>
        /// True while the response has not yet been stored before.
        /// </summary>
        bool IsNewResponse { get; }
        bool IsLastCompleteOverTimeThreshold { get; }
        void UpdateLastComplete();

        int ResponseId { get; }

        bool ResponseControlRowCreated { get; }

        /// <summary>
        /// Callers branch on this flag to choose between two storage layouts, so it has to be fixed
        /// before any answers are read or written.
        /// </summary>
        bool Has125DBFormatSupport { get; }

        /// <summary>
        /// throwErrors chooses whether a failure while closing is raised to the caller.
        /// </summary>
        void Close(bool throwErrors);

        /// <summary>
        /// Deletes Lp iterations that are given in the maskedIds collection from the database and also from the lp class.
        /// <remarks>
        /// The data will not be inserted into the database until flush() is called. 
        /// </remarks> 
        /// </summary>
        /// <remarks>
        /// To be used before flush() is called.
        /// </remarks>
        void DeleteMaskedLoopIterations(LoopStmt loopStatement, ArrayList loopContext, ICollection maskedIds);

        /// <summary>
        /// Works on the iterations of one loop statement under the given outer loop context, like
        /// the two calls that follow.
        /// </summary>
        void ClearLoopStatementIterations(LoopStmt loopStmt, ArrayList loopContext);

        /// <summary>
        /// The highest auto-increment value among the iterations of this loop in the given context;
        /// a new iteration needs a value above it.
        /// </summary>
        int GetMaxAutoIncrementValue(LoopStmt loopStatement, ArrayList loopContext);

        int GetNumberOfLoopIterations(LoopStmt loopStatement, ArrayList loopContext);

        /// <summary>
        /// Normal quota tracking is based on updating the last touched & live quota flag by the after-update trigger
        /// exer_resplogopen_a_TRIGGER.  The problem is that triggers are defined such that they cannot fire if the
        /// survey is called from an ASP.NET asynchronous page - at least, when changes are made in a data reader,
        /// since such reading cannot take place during the asynchronous event, and the subsequent update in
        /// another thread conflicts with the reader still being open. Setting a connection property in the
        /// connection string such as MultipleActiveResultSets=True allows inserts and updates to occur
        /// while a data reader on the same connection remains open.) In case triggers don't fire, LiveQuotaStateDirect
        /// is provided as an alternate facility, which has its update carried on directly to the database in a separate
        /// connection rather than relying on triggers to fire.
        /// </summary>
        bool UpdateLastTouchedAndGetLiveQuotaStateDirectly();

        /// <summary>
        /// Nullable; null means no location has been captured for this iteration.
        /// </summary>
        GeoPoint? GetGeolocationValue(Declarator decl, ArrayList loopQualifier);

        void SetGeolocationValue(Declarator decl, ArrayList loopQualifier, GeoPoint? geoPoint);

        /// <summary>
        /// Untyped setter that takes the answer as a string, alongside the typed setters above.
        /// </summary>
        void SetValue(Declarator decl, ArrayList loopQual, string val);

        /// <summary>
        /// Returns the selected answer ids of a searchable multi question for one loop iteration.
        /// </summary>
        List<string> GetSelectedSearchableMultiAnswers(string questionId, Declarator declarator, ArrayList qualifyLoop);

        /// <summary>
        /// Reads selected answers by table id and output field instead of by declarator.
        /// </summary>
        List<string> GetSelectedAnswers(int tableid, string outputfield);

    }


}
