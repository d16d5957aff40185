/*
 * Describes a survey expression value that is also an ISet, so callers can treat it as a set of
 * members or as one value. Boolean properties report its kind, while getters and converters read
 * it as text, number, date, int or boolean. Domain, category and value lists come back as
 * SurveyArrayList, and nested expression objects are reached by member name or together as a
 * Hashtable.
 */
using System;
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IExprObj : ISet
    {
        bool CODED { get; }
        bool DICHOTOMY { get; }
        bool COMPOUND { get; }
        bool OPEN { get; }
        bool DATE { get; }
        bool BOOL { get; }
        bool EXTERNAL { get; }
        bool NUMERIC { get; }
        string label();
        string text();
        string instruction();
        string get();
        string set(string sval);
        string set(object sval);
        double toNumber();
        /// <summary>
        /// Returns a nullable DateTime, so callers must handle a null result.
        /// </summary>
        DateTime? toDate();
        int toInt();
        bool toBoolean();
        string getType();
        string toString();
        string value();
        string valueLabel();
        SurveyArrayList domainValues();
        SurveyArrayList domainLabels();
        ISet toSet();
        SurveyArrayList categories();
        SurveyArrayList categoryLabels();
        SurveyArrayList values();
        IExprObj getExprObj(string mem);
        Hashtable getExprObjs();
    }
}
