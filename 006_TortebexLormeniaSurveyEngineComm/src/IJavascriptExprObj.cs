/*
 * Mirrors IExprObj for script callers: it has the same kind flags and readers, but lists come back
 * as object arrays and set operations as IJavascriptSet. set takes only an object, with no string
 * overload, and valueLabel gains an overload taking a language ID. It is also IConvertible, and
 * through IExprObjProxy it exposes the wrapped IExprObj.
 */
using System;
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IJavascriptExprObj : IConvertible, IExprObjProxy, IJavascriptSet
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
        string set(object sval);
        double toNumber();
        DateTime? toDate();
        int toInt();
        bool toBoolean();
        string getType();
        string toString();
        string value();
        string valueLabel();
        string valueLabel(int languageId);
        object[] domainValues();
        object[] domainLabels();
        IJavascriptSet toSet();
        object[] categories();
        object[] categoryLabels();
        object[] values();
        IJavascriptExprObj getExprObj(string mem);
        Hashtable getExprObjs();
    }
}
