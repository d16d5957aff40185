using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
    /// <summary>
    /// <para>Defines an ExprObj instance representing an open question: An open ended question takes the format of a blank field where the respondent types in the answer.</para>
    /// <para>Once initialized, an instance of this class contains the current value of the question identified by the declarator and loopQualifier passed in to the class constructor. Methods of this class return information about this value.</para>
    /// <para>The following methods are available on ExprObjOpen objects:</para>
    /// 	<para>
    /// 	- toNumber()
    /// </para>
    /// 	<para>- get()</para>
    /// 	<para>- set()</para>
    /// 	<para>- ToString()</para>
    /// 	<para>- type()</para>
    /// 	<para>- EXPRERROR </para>
    /// 	<para>- UNASKED </para>
    /// 	<para>- NORESP </para>
    /// <para></para>
    /// <para></para>
    /// </summary>
    public class ExprObjOpen : ExprObj
    {
        /// <summary>
        /// Returns <b>true</b>, because this is an open type question with response in textual format.
        /// </summary>
        public override bool OPEN
        {
            [DebuggerStepThrough]
            get { return true; }
        }

        public override bool NUMERIC
        {
            // NUMERIC is a bit flag in the declarator specifiers. An open question with that flag
            // gets the numeric operations and reports its type as "NUMERIC".
            get { return (Decl.Specifiers & DeclSpecifiers.NUMERIC) > 0; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExprObjOpen"/> class.
        /// </summary>
        /// <param name="decl">The declator.</param>
        [DebuggerStepThrough]
        public ExprObjOpen(Declarator decl) : base(decl)
        {
        }

        /// <summary>
        /// Extended constructor used in loops
        /// </summary>
        /// <param name="decl">The qualified declarator</param>
        /// <param name="loopQual">The loop qualifier</param>
        [DebuggerStepThrough]
        public ExprObjOpen(Declarator decl, ArrayList loopQual) : base(decl, loopQual)
        {

        }

        /// <summary>
        /// The method <b>ToString</b> overrides ToString from System.Object and gives the current instance's object a value in a string for the purpose of display. for displaying values. using the decnum method, if its a numeric value.
        /// </summary>
        /// <returns>The textual representation of the object or a constant string UNASKED or NORESP depending on the amount of information available. </returns>
        public override string ToString()
        {
            var context = RuntimeContextProvider.CurrentContext;
            var strValue = "";

            if (DATE)
            {
                var values = toDate();
                // No date gives an empty string, not null, so the no-response fallback at the end
                // is never used for dates.
                strValue = (!values.HasValue) ? "" : String.Format(Thread.CurrentThread.CurrentCulture, "{0:d}", values);
            }
            else
            {
                strValue = get();
            }

            // Scripts get the stored value unchanged: invariant number format, and dates in the
            // current culture's short format.
            if (context.DisplayContext == DisplayContext.Script)
                return strValue;

            if ((FormInfoProvider.CurrentFormInfo.SurveyPageContentType != SurveyPageContentType.Static) &&
                NUMERIC && !String.IsNullOrEmpty(strValue))
            {
                // The stored number uses the engine's invariant format and is shown in the thread
                // culture. For example, "1234.5" is shown as "1234,5" under a comma-decimal
                // culture. Static pages skip this conversion and show the stored text.
                strValue = Double.Parse(strValue, NumberFormat).ToString(Thread.CurrentThread.CurrentCulture);
            }

            // Only a null value falls back to the no-response string. An empty string is returned
            // as it is.
            return strValue ?? GetNoResponseString();
        }

        /// <summary>
        /// Returns a boolean value indicating if the current value of the instance is within the bounds indicated by the parameters.
        /// </summary>
        /// <param name="lowBound">lower limit of the evaluation interval.</param>
        /// <param name="upBound">upper limit of the evaluation interval.</param>
        /// <returns>The <b>true</b> boolean value if the value of the instance is bounded inside the desired bounds.</returns>
        public override bool between(double lowBound, double upBound)
        {
            if (!NUMERIC)
            {
                // Only placeholder {1} is used in this message, so the question type passed as {0}
                // is ignored.
                throw new NotSupportedException(string.Format(NumberFormat, "Open question {1} does not implement the between function", getType(), Decl.Ident));
            }
            
            double val = toNumber();
            // Both bounds are inclusive. For example, between(1, 5) is true when the value is 1 or
            // 5.
            return lowBound <= val && val <= upBound;
        }

        /// <summary>
        /// Returns a boolean value indicating if any of the members of the parameter list are equal to the instance.
        /// </summary>
        /// <param name="values">An array of <b>double</b> values</param>
        /// <returns>The <b>true</b> boolean value if any of the double objects specified as the parameter match the current value of the instance.</returns>
        public override bool any(params double[] values)
        {
            if (!NUMERIC)
            {
                throw new NotSupportedException(string.Format(NumberFormat, "Open question {1} does not implement the any function", getType(), Decl.Ident));
            }
            
            double val = toNumber();
            foreach (double t in values)
            {
                // Exact floating-point equality is used, so a value parsed as 0.30000000000000004
                // does not match 0.3.
                if (val == t)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns <b>true</b> if none of the numbers are equal to the value assigned to the question represented by the instance of the <b>ExprObj</b> class.
        /// </summary>
        /// <param name="values">An array of double values for comparison with the current value of the question represented by the <b>ExprObj</b> instance.</param>
        /// <returns></returns>
        public override bool none(params double[] values)
        {
            if (!NUMERIC)
            {
                throw new NotSupportedException(string.Format(NumberFormat, "Open question {1} does not implement the none function", getType(), Decl.Ident));
            }
            
            double val = toNumber();
            foreach (double t in values)
            {
                if (val == t)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a string containing the questions ExprObj-type.
        /// </summary>
        /// <returns>Depending on specifiers; "OPEN" for open type questions, and "NUMERIC" for numeric type questions.</returns>
        [DebuggerStepThrough]
        public override string getType()
        {
            return NUMERIC ? "NUMERIC" : "OPEN";
        }
    }



    /// <summary>
    /// <para>Defines an ExprObj instance representing an open question: An open ended question takes the format of a blank field where the respondent types in the answer.</para>
    /// <para>Once initialized, an instance of this class contains the current value of the question identified by the declarator and loopQualifier passed in to the class constructor. Methods of this class return information about this value.</para>
    /// <para>The following methods are available on ExprObjOpenDate objects:</para>
    /// 	<para>
    /// 	- month()
    /// </para>
    /// 	<para>- day()</para>
    /// 	<para>- toDate()</para>
    /// 	<para>- get()</para>
    /// 	<para>- set()</para>
    /// 	<para>- ToString()</para>
    /// 	<para>- type()</para>
    /// 	<para>- datestring()</para>
    /// 	<para>- year()</para>
    /// 	<para>- EXPRERROR </para>
    /// 	<para>- UNASKED </para>
    /// 	<para>- NORESP</para>
    /// <para>
    /// /<br/>
    /// </para>
    /// </summary>
    public class ExprObjOpenDate : ExprObjOpen
    {
        /// <summary>
        /// Caches the response from the first toDate call. It is refreshed only after set(), so
        /// changes made to the response elsewhere are not seen.
        /// </summary>
        private DateTime? m_value;
        private bool m_valueCached;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExprObjOpenDate"/> class.
        /// </summary>
        /// <param name="decl">The declator.</param>
        [DebuggerStepThrough]
        public ExprObjOpenDate(Declarator decl) : base(decl)
        {

        }

        /// <summary>
        /// Extended constructor used in loops
        /// </summary>
        /// <param name="decl">The qualified declarator</param>
        /// <param name="loopQual">The loop qualifier</param>
        [DebuggerStepThrough]
        public ExprObjOpenDate(Declarator decl, ArrayList loopQual) : base(decl, loopQual)
        {
        }

        /// <summary>
        /// Returns false, because this is a date type question with response in Date format.
        /// </summary>
        public override bool OPEN
        {
            [DebuggerStepThrough]
            get { return false; }
        }


        /// <summary>
        /// Returns true, because this is date type question.
        /// </summary>
        public override bool DATE
        {
            [DebuggerStepThrough]
            get { return true; }
        }

        /// <summary>
        /// Returns false, because this is a date type question with response in Date format.
        /// </summary>
        public override bool NUMERIC
        {
            [DebuggerStepThrough]
            get { return false; }
        }

        /// <summary>
        /// Returns the question-type of the instance containing a question that hold a value in date format.
        /// </summary>
        /// <returns>A string containing the string <i>&quot;DATE&quot;</i>.</returns>
        public override string getType()
        {
            return "DATE";
        }

        /// <summary>
        ///  The method <b>get</b> returns the an escaped string representation of the current value of the instance.
        /// </summary>
        /// <returns>The current date formatted as yyyy-MM-dd, or an empty string if no date is present.</returns>
        public override string get()
        {
            DateTime? val = toDate();
            // Invariant ISO format, so the text is the same under every culture. For example, 1
            // March 2005 becomes "2005-03-01".
            return (!val.HasValue) ? "" : val.Value.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo);
        }
		
        /// <summary>
        /// Sets the date value. Triggers value recalculation on next get.
        /// </summary>
        public override string set(object sval)
        {
            // The cache is cleared before the base set runs, so the next read fetches the newly
            // stored value.
            m_valueCached = false;
            return base.set(sval);
        }
		
        /// <summary>
        /// Sets the date value. Triggers value recalculation on next get.
        /// </summary>
        public override string set(string sval)
        {
            m_valueCached = false;
            return base.set(sval);
        }
      
        /// <summary>
        /// Overrides Value method for open date question type. 
        /// </summary>
        /// <returns>The current date formatted as yyyy-MM-dd, or an empty string if no date is present.</returns>
        public override string value()
        {
            return get();
        }

        /// <summary>
        /// The method <b>toDate</b> fetches the datetime object from the data collection for that specific project.This override also handles external parameters.
        /// </summary>
        /// <returns>Returns a datetime object</returns>
        public override DateTime? toDate()
        {
            if (!m_valueCached)
            {
                m_value = RuntimeContextProvider.CurrentContext.GetDateResponse(Decl, LoopQualifier);
                m_valueCached = true;
            }

            return m_value;
        }


        /// <summary>
        /// The method <b>month</b> extracts the month from the date object.
        /// </summary>
        /// <returns></returns>
        public override int month()
        {
            // An empty date gives 0 for month, day and year. 0 is never a valid month or day, so
            // it works as a "no value" marker.
            return (toDate().HasValue) ? toDate().Value.Month : 0;
        }


        /// <summary>
        /// The method <b>day</b> extracts the day of month from the date object.
        /// </summary>
        /// <returns></returns>
        public override int day()
        {
            return (toDate().HasValue) ? toDate().Value.Day : 0;
        }

        /// <summary>
        /// The method <b>year</b> extracts the year from the date object.
        /// </summary>
        /// <returns></returns>
        public override int year()
        {
            return (toDate().HasValue) ? toDate().Value.Year : 0;
        }

        /// <summary>
        /// The method <b>datestring</b> returns a humman readable string representation of the calendar date in the current instance. 
        /// </summary>
        /// <returns>A long date string representation based on the culture definition (for example March 1, 2005 for the U.S. locale)</returns>
        public override string datestring()
        {
            string dateString = "";
            if (toDate().HasValue)
            {
                // Uses the current culture's long date pattern, so the text follows the
                // respondent's locale. For example, in a US locale it gives "Tuesday, March 1,
                // 2005".
                dateString = toDate().Value.ToString(Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongDatePattern);
            }
            return dateString;
        }
    }

    /// <summary>
    /// <para>Defines an ExprObj instance representing an open geolocation question: An open ended question takes the format of a blank field where the respondent can click on a link to capture geolocation automatically.</para>
    /// <para>Once initialized, an instance of this class contains the current value of the question identified by the declarator and loopQualifier passed in to the class constructor. Methods of this class return information about this value.</para>
    /// <para>The following methods are available on ExprObjOpenGeo objects:</para>
    /// 	<para>
    /// 	- latitude()
    /// 	</para>
    /// 	<para>- longitude() </para>
    /// 	<para>- get()</para>
    /// 	<para>- set()</para>
    /// 	<para>- ToString()</para>
    /// 	<para>- type()</para>
    /// <para>
    /// /<br/>
    /// </para>
    /// </summary>
    public class ExprObjOpenGeo : ExprObjOpen
    {
        /// <summary>
        /// Cached like the date value. It is cleared only by set(), never by a change made directly
        /// to the stored response.
        /// </summary>
        private GeoPoint? m_value;
        private bool m_valueCached;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExprObjOpenGeo" /> class.
        /// </summary>
        /// <param name="decl">The declarator.</param>
        [DebuggerStepThrough]
        public ExprObjOpenGeo(Declarator decl)
            : base(decl)
        {

        }

        /// <summary>
        /// Extended constructor used in loops
        /// </summary>
        /// <param name="decl">The qualified declarator</param>
        /// <param name="loopQual">The loop qualifier</param>
        [DebuggerStepThrough]
        public ExprObjOpenGeo(Declarator decl, ArrayList loopQual)
            : base(decl, loopQual)
        {
        }

        /// <summary>
        /// Returns false, because this is a geolocation type question with response.
        /// </summary>
        public override bool OPEN
        {
            [DebuggerStepThrough]
            get { return false; }
        }

        /// <summary>
        /// Returns false, because this is geolocation type question.
        /// </summary>
        public override bool DATE
        {
            [DebuggerStepThrough]
            get { return false; }
        }

        /// <summary>
        /// Returns false, because this is geolocation type question with response.
        /// </summary>
        public override bool NUMERIC
        {
            [DebuggerStepThrough]
            get { return false; }
        }

        /// <summary>
        /// Returns true, because this is geolocation type question.
        /// </summary>
        public override bool GEO
        {
            [DebuggerStepThrough]
            get { return true; }
        }

        /// <summary>
        /// Returns the question-type of the instance containing a question that hold a geolocation value.
        /// </summary>
        /// <returns>A string containing the string <i>&quot;GEO&quot;</i>.</returns>
        public override string getType()
        {
            return "GEO";
        }

        /// <summary>
        ///  The method <b>get</b> returns the an escaped string representation of the current value of the instance.
        /// </summary>
        /// <returns>The current value of the question represented as an escaped "latitude;longitude" formatted string. If no value is present the return value is an empty string.</returns>
        public override string get()
        {
            GeoPoint? val = toGeoPoint();
            return !val.HasValue ? "" : val.Value.ToString();
        }

        /// <summary>
        /// Sets the geolocation value. Triggers value recalculation on next get.
        /// </summary>
        public override string set(object sval)
        {
            m_valueCached = false;
            return base.set(sval);
        }

        /// <summary>
        /// Sets the geolocation value. Triggers value recalculation on next get.
        /// </summary>
        public override string set(string sval)
        {
            m_valueCached = false;
            return base.set(sval);
        }

        /// <summary>
        /// Overrides Value method for open geolocation question type. 
        /// </summary>
        /// <returns>The current value as a lowercase escaped string in format &quot;latitude;longitude&quot;. Empty string <b>(&quot;&quot;)</b> is returned if no value is present. </returns>
        public override string value()
        {
            GeoPoint? point = toGeoPoint();
            // Formats through the nullable wrapper instead of point.Value. A nullable with a value
            // returns the inner value's ToString, so this matches get().
            return !point.HasValue ? "" : point.ToString();
        }

        /// <summary>
        /// The method <b>toGeoPoint</b> fetches the geopoint object from the data collection for that specific project.
        /// </summary>
        /// <returns>Returns a geopoint object</returns>
        public override GeoPoint? toGeoPoint()
        {
            if (!m_valueCached)
            {
                m_value = RuntimeContextProvider.CurrentContext.GetGeolocationResponse(Decl, LoopQualifier);
                m_valueCached = true;
            }

            return m_value;
        }

        /// <summary>
        /// The method <b>latitude</b> returns the latitude value of the question response.
        /// </summary>
        public override double latitude()
        {
            var point = toGeoPoint();
            // An empty response gives 0 for latitude and longitude, which is also a real
            // coordinate. Check the value with get() or toGeoPoint() before relying on 0.
            return point.HasValue ? point.Value.Latitude : default(double);
        }

        /// <summary>
        /// The method <b>longitude</b> returns the longitude value of the question response.
        /// </summary>
        public override double longitude()
        {
            var point = toGeoPoint();
            return point.HasValue ? point.Value.Longitude : default(double);
        }

        /// <summary>
        /// The method <b>isNearBy</b> check if distance from the question response to given location is less than specified.
        /// </summary>
        public override bool isNearBy(double latitude, double longitude, double distance)
        {
            var point = toGeoPoint();
            // False when there is no response, whatever the distance.
            return point.HasValue && point.Value.IsNearBy(new GeoPoint(latitude, longitude), distance);
        }
    }
    
    /// <summary>
    /// <para>Defines an ExprObj instance representing an open question: An open ended question takes the format of a blank field where the respondent types in the answer.</para>
    /// <para>Once initialized, an instance of this class contains the current value of the question identified by the declarator and loopQualifier passed in to the class constructor. Methods of this class return information about this value.</para>
    /// <para>The following methods are available on ExprObjOpen objects with photo upload response:</para>
    /// 	<para>- ToString()</para>
    /// 	<para>- type()</para>
    /// 	<para>- EXPRERROR </para>
    /// 	<para>- UNASKED </para>
    /// 	<para>- NORESP </para>
    /// <para></para>
    /// <para></para>
    /// </summary>
    public class ExprObjOpenImageUpload : ExprObjOpen
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExprObjOpenImageUpload"/> class.
        /// </summary>
        /// <param name="decl">The declator.</param>
        [DebuggerStepThrough]
        public ExprObjOpenImageUpload(Declarator decl)
            : base(decl)
        {
        }

        /// <summary>
        /// Extended constructor used in loops
        /// </summary>
        /// <param name="decl">The qualified declarator</param>
        /// <param name="loopQual">The loop qualifier</param>
        [DebuggerStepThrough]
        public ExprObjOpenImageUpload(Declarator decl, ArrayList loopQual)
            : base(decl, loopQual)
        {
        }

        /// <summary>
        /// Returns <b>false</b>, because this is an image upload question
        /// </summary>
        public override bool OPEN
        {
            [DebuggerStepThrough]
            get { return false; }
        }

        /// <summary>
        /// Returns <b>false</b>, because this is an image upload question
        /// </summary>
        public override bool DATE
        {
            [DebuggerStepThrough]
            get { return false; }
        }

        /// <summary>
        /// Returns <b>false</b>, because this is an image upload question
        /// </summary>
        public override bool NUMERIC
        {
            [DebuggerStepThrough]
            get { return false; }
        }

        /// <summary>
        /// Returns <b>true</b>, because this is image upload type question.
        /// </summary>        
        public override bool PHOTO
        {
            [DebuggerStepThrough]
            get { return true; }
        }

        /// <summary>
        /// Returns the question-type of an image upload question.
        /// </summary>
        /// <returns>A string containing the string <i>&quot;PHOTO&quot;</i>.</returns>
        public override string getType()
        {
            return "PHOTO";
        }

        /// <summary>
        /// Returns the image url, since the question type does not have a get method
        /// </summary>
        /// <returns>A string containing the url for secured image</returns>
        public override string get()
        {
            return GetImageUrl();
        }

        /// <summary>
        /// Returns the image url, since this question type does not have a value method
        /// </summary>
        /// <returns>A string containing the url for secured image</returns>
        public override string value()
        {
            return get();
        }

        private string GetImageUrl()
        {
            var context = RuntimeContextProvider.CurrentContext;

            // The stored response is the image name, not a URL. A blank name gives an empty
            // string, and the URL service is not called.
            var imageName = context.GetResponse(Decl, LoopQualifier);

            if (string.IsNullOrWhiteSpace(imageName))
                return string.Empty;

            IFormInfo requestInfo = context.RequestInfo;

            var urlProvider = Locator.GetService<ISurveyImageUrlProvider>("");

            // The URL is built from the request's project, respondent, session values and the
            // "__sid__" form value, so it is valid only for the current request.
            return urlProvider.GetSecureImageUrl(requestInfo.ProjectId, imageName,
                requestInfo.RespondentId.ToString(), requestInfo.Sid,
                requestInfo.GetString("__sid__"),
                requestInfo.Uri);
        }
    }

    /// <summary>
    /// <para>Defines an ExprObj instance representing an open question: An open ended question takes the format of a blank field where the respondent can start capturing video.</para>
    /// <para>Once initialized, an instance of this class contains the current value of the question identified by the declarator and loopQualifier passed in to the class constructor. Methods of this class return information about this value.</para>
    /// <para>The following methods are available on ExprObjVideoCapture objects:</para>
    /// 	<para>- ToString()</para>
    /// 	<para>- type()</para>
    /// 	<para>- EXPRERROR </para>
    /// 	<para>- UNASKED </para>
    /// 	<para>- NORESP </para>
    /// <para></para>
    /// <para></para>
    /// </summary>
    public class ExprObjVideoCapture : ExprObj
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExprObjVideoCapture" /> class. Used for main questions.
        /// </summary>
        /// <param name="decl">The qualified declarator.</param>
        public ExprObjVideoCapture(Declarator decl)
            : base(decl)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExprObjVideoCapture" /> class. Used for loops.
        /// </summary>
        /// <param name="decl">The qualified declarator.</param>
        /// <param name="loopQualifier">The loop qualifier.</param>
        public ExprObjVideoCapture(Declarator decl, ArrayList loopQualifier)
            : base(decl, loopQualifier)
        {
        }
        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <returns>A string containing the string <i>&quot;VIDEO_CAPTURE&quot;</i>.</returns>
        public override string getType()
        {
            return "VIDEO_CAPTURE";
        }

        /// <summary>
        /// Returns the video url, since the question type does not have a get method
        /// </summary>
        /// <returns>A string containing the url</returns>
        public override string get()
        {
            return GetVideoUrl();
        }

        public override string set(string sval)
        {
            // Assignment is ignored. The video response cannot be set from script, and the call
            // always returns null.
            return null;
        }

        /// <summary>
        /// Returns the video url.
        /// </summary>
        /// <returns>A string containing the url</returns>
        public override string ToString()
        {
            return GetVideoUrl();
        }

        /// <summary>
        /// Same URL building as for photos, using the media capture provider. A blank response
        /// gives an empty string.
        /// </summary>
        private string GetVideoUrl()
        {
            var context = RuntimeContextProvider.CurrentContext;

            var videoName = context.GetResponse(Decl, LoopQualifier);

            if (string.IsNullOrWhiteSpace(videoName))
                return string.Empty;

            IFormInfo requestInfo = context.RequestInfo;

            var urlProvider = Locator.GetService<ISurveyMediaCaptureUrlProvider>("");

            return urlProvider.GetVideoCaptureUrl(requestInfo.ProjectId, videoName,
                requestInfo.RespondentId.ToString(), requestInfo.Sid, requestInfo.GetString("__sid__"), requestInfo.Uri);
        }
    }
}
