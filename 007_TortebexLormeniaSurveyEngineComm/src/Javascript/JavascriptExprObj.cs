using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tortebex.Lormenia.Core.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript
{
	public class JavascriptExprObj : IJavascriptExprObj, IConvertible, IExprObjProxy, IJavascriptSet
	{
		private readonly ExprObj _exprObj;
		/// <summary>
		/// These explicit members hand out the wrapped object, which set() and the set operations
		/// use to unwrap an argument that is itself a wrapper.
		/// </summary>
		IExprObj IExprObjProxy.ExprObj { get { return _exprObj; } }
		ISet IJavascriptSet.Set {get { return _exprObj; } }

		public JavascriptExprObj(IExprObj exprObj)
		{
			// The cast requires the concrete ExprObj type; any other IExprObj implementation
			// throws InvalidCastException here.
			_exprObj = (ExprObj) exprObj;
		}

        public static NumberFormatInfo NumberFormat { get { return ExprObj.NumberFormat; } }

        public bool CODED { get { return _exprObj.CODED; } }

        public bool DICHOTOMY { get { return _exprObj.DICHOTOMY; } }

        public bool COMPOUND { get { return _exprObj.COMPOUND; } }

        public bool OPEN { get { return _exprObj.OPEN; } }

        public bool DATE { get { return _exprObj.DATE; } }

        public bool BOOL { get { return _exprObj.BOOL; } }

        public bool NUMERIC { get { return _exprObj.NUMERIC; } }

        public bool EXTERNAL { get { return _exprObj.EXTERNAL; } }

        public bool CAPTURE_ORDER {get { return _exprObj.CAPTURE_ORDER; }}
		
		public bool GEO {get { return _exprObj.GEO; }}

        public bool PHOTO { get { return _exprObj.PHOTO; } }

        public string label()
        {
            return _exprObj.label();
        }

        public string text()
        {
            return _exprObj.text();
        }

        public string instruction()
        {
            return _exprObj.instruction();
        }

        public string get()
        {
            return _exprObj.get();
        }

        public double toNumber() {
            return _exprObj.toNumber();
        }

        public decimal toDecimal()
        {
            return _exprObj.toDecimal();
        }

        public int toInt()
        {
            return _exprObj.toInt();
        }

        public bool toBoolean()
        {
            return _exprObj.toBoolean();
        }

        public string toString()
        {
            return _exprObj.toString();
        }

        public string getType()
        {
            return _exprObj.getType();
        }

        /// <summary>
        /// The setter replaces the member list on the wrapped object itself, so the change is seen
        /// through every wrapper around that same object.
        /// </summary>
        public List<string> MemberList
        {
            get { return _exprObj.MemberList; }
            set { _exprObj.MemberList = value; }
        }
        
		public bool inc(string mem)
        {
            return _exprObj.inc(mem);
        }

        public int size()
        {
            return _exprObj.size();
        }

        public string value()
        {
            return _exprObj.value();
        }

        public string valueLabel()
        {
            return _exprObj.valueLabel();
        }

        public string valueLabel(int languageId)
        {
            return _exprObj.valueLabel(languageId);
        }

        public DateTime? toDate()
        {
            return _exprObj.toDate();
        }

        public int month()
        {
            return _exprObj.month();
        }

        public int year()
        {
            return _exprObj.year();
        }

        public int day()
        {
            return _exprObj.day();
        }

        public string datestring()
        {
            return _exprObj.datestring();
        }

        public GeoPoint? toGeoPoint()
        {
            return _exprObj.toGeoPoint();
        }

        public double latitude()
        {
            return _exprObj.latitude();
        }

        public double longitude()
        {
            return _exprObj.longitude();
        }

	    public virtual bool isNearBy(double latitude, double longitude, double distance)
	    {
	        return _exprObj.isNearBy(latitude, longitude, distance);
	    }

	    public object[] members()
        {
            return _exprObj.members().ToArray();
        }

        /// <summary>
        /// The other operand is unwrapped to its ISet and ExprObj's result is wrapped;
        /// JavascriptSet shares that result if it is a Set and copies its members otherwise.
        /// </summary>
        public IJavascriptSet union(IJavascriptSet set)
        {
            return new JavascriptSet(_exprObj.union(set.Set));
        }

        public IJavascriptSet isect(IJavascriptSet set)
        {
            return new JavascriptSet(_exprObj.isect(set.Set));
        }

        public IJavascriptSet diff(IJavascriptSet set)
        {
            return new JavascriptSet(_exprObj.diff(set.Set));
        }

        public object[] domainValues()
        {
            return _exprObj.domainValues().ToArray();
        }
        
        public object[] domainLabels()
        {
            return _exprObj.domainLabels().ToArray();
        }

		public IJavascriptSet toSet()
		{
			return new JavascriptSet(_exprObj.toSet());
		}

        public object[] categories()
        {
            return _exprObj.categories().ToArray();
        }

        public object[] categoryLabels()
        {
            return _exprObj.categoryLabels().ToArray();
        }

        public object[] values()
        {
            return _exprObj.values().ToArray();
        }

        /// <summary>
        /// Each call wraps the child that getExprObj returns in a new wrapper.
        /// </summary>
        public IJavascriptExprObj getExprObj(string mem)
        {
            return new JavascriptExprObj(_exprObj.getExprObj(mem));
        }

        /// <summary>
        /// Builds a new Hashtable with the same keys whose values are wrapped; every value must be
        /// an ExprObj or the cast throws InvalidCastException.
        /// </summary>
        public Hashtable getExprObjs()
        {
            var tbl = _exprObj.getExprObjs();
            var table = new Hashtable();
            foreach(DictionaryEntry entry in tbl)
            {
                table.Add(entry.Key, new JavascriptExprObj((ExprObj)entry.Value));
            }
            
            return table;
        }

        /// <summary>
        /// Unlike any and none, only strings are accepted: each argument is cast to string, so a
        /// numeric one throws InvalidCastException.
        /// </summary>
        public bool all(params object[] mems)
        {
            return _exprObj.all(mems.Cast<string>().ToArray());
        }

        public bool between(double lowBound, double upBound)
        {
            return _exprObj.between(lowBound, upBound);
        }

        public string GetAdditionalColumnValue(string code, string additionalColumnName)
        {
            return _exprObj.GetAdditionalColumnValue(code, additionalColumnName);
        }

        public void startAudioCapture()
        {
            _exprObj.startAudioCapture();
        }

        public void stopAudioCapture()
        {
            _exprObj.stopAudioCapture();
        }

        public string valueOf()
        {
            return _exprObj.valueOf();
        }

        /// <summary>
        /// The checks run in order: a wrapper is unwrapped first, then a string or null goes to the
        /// string overload with null kept as null, and a DateTime is turned into text only when
        /// DATE is true; anything else, including a DateTime on an object whose DATE is false, goes
        /// to the object overload.
        /// </summary>
        public string set(object value)
        {
            if (value is IExprObjProxy)
            {
                var tmp = value as IExprObjProxy;
                return _exprObj.set(tmp.ExprObj);
            } 
            if (value is string || value == null)
            {
                var str = (string)value;
                return _exprObj.set(str);
            }
            if (value is DateTime && DATE)
            {
                var dateTime = (DateTime) value;
                // ToLocalTime treats a DateTime of unspecified kind as UTC, so such a value is
                // shifted by the local offset before it is written in the current culture's
                // format.
                dateTime = dateTime.ToLocalTime();
                return _exprObj.set(dateTime.ToString(CultureInfo.CurrentCulture));
            }
            
            return _exprObj.set(value);
        }

        /// <summary>
        /// The type of the first argument picks the overload and every later argument is cast to
        /// that type, so a mix of numbers and strings throws InvalidCastException; a first argument
        /// that is neither double nor string, an int for example, throws NotSupportedException.
        /// </summary>
        public bool any(params object[] mems)
        {
            if (mems[0] is double)
            {
                return _exprObj.any(mems.Cast<double>().ToArray());    
            }
            if (mems[0] is string)
            {
                return _exprObj.any(mems.Cast<string>().ToArray());
            }
            throw new NotSupportedException("Not supported member type.");
        }

        /// <summary>
        /// Uses the same first-argument type dispatch as any.
        /// </summary>
        public bool none(params object[] mems)
        {
            if (mems[0] is double)
            {
                return _exprObj.none(mems.Cast<double>().ToArray());
            }
            if (mems[0] is string)
            {
                return _exprObj.none(mems.Cast<string>().ToArray());
            }
            throw new NotSupportedException("Not supported member type.");
        }

        /// <summary>
        /// The indexer result is cast to ExprObj and wrapped, so each call returns a new wrapper
        /// around the child.
        /// </summary>
        public object item(string member)
        {
            return new JavascriptExprObj((ExprObj) _exprObj[member]);
        }

        /// <summary>
        /// Reports Object, since the wrapper is not one of the primitive types.
        /// </summary>
        TypeCode IConvertible.GetTypeCode()
        {
            return TypeCode.Object;
        }

        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            return toBoolean();
        }

        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            return toDecimal();
        }

        /// <summary>
        /// Numeric conversions go through the wrapped object's own toNumber, toDecimal and toInt;
        /// ToInt64 simply widens the int result.
        /// </summary>
        double IConvertible.ToDouble(IFormatProvider provider)
        {
            return toNumber();
        }

        int IConvertible.ToInt32(IFormatProvider provider)
        {
            return toInt();
        }

        long IConvertible.ToInt64(IFormatProvider provider)
        {
            return toInt();
        }

        string IConvertible.ToString(IFormatProvider provider)
        {
            return toString();
        }

        /// <summary>
        /// A missing date cannot become a DateTime, so a null from toDate throws
        /// InvalidCastException.
        /// </summary>
        DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            var date = toDate();
            if (date != null)
            {
                return date.Value;
            }
            throw new InvalidCastException();
        }

        /// <summary>
        /// Only GeoPoint is supported; the boxed toGeoPoint result is returned and is null when
        /// there is no point.
        /// </summary>
        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            if (conversionType == typeof (GeoPoint))
            {
                return toGeoPoint();
            }
            throw new InvalidCastException();
        }

        /// <summary>
        /// The remaining narrow numeric and char conversions are not supported and always throw
        /// InvalidCastException.
        /// </summary>
        byte IConvertible.ToByte(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        char IConvertible.ToChar(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        short IConvertible.ToInt16(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        float IConvertible.ToSingle(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
    }
}
