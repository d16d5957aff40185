/*
 * Provides the base layer that survey scripts run against. BaseStandardCode runs numbered code
 * fragments through an injected method invoker, adds up the CPU time they use, and exposes the
 * request, form and HTTP objects to script. ExprObj wraps one question declarator and lets script
 * read, write and convert the respondent's answer through the runtime context from
 * RuntimeContextProvider.CurrentContext. Most ExprObj members throw NotSupportedException by
 * default, and the subclasses here override the ones that suit their question kind. Init must run
 * before any fragment or form access, and each PushContext needs a matching PopContext so the
 * declarator and loop stacks stay balanced.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using IExecutor = Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.IScriptSupport;
using IRuntimeContext = Tortebex.Lormenia.SurveyEngine.Common.IRuntimeContext;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
  /// <summary>
  /// Base for generated user code: script fragments are addressed by integer id and run through the
  /// IMethodInvoker given to Init, with this instance as the target.
  /// </summary>
  public abstract class BaseStandardCode : IUserCode
  {
    /// <summary>
    /// Subclasses build the Set that script obtains through set(...).
    /// </summary>
    public abstract Set lset(params object[] p);

    /// <summary>
    /// A plain cast, so an argument whose runtime type is not ExprObj raises InvalidCastException;
    /// null passes through as null.
    /// </summary>
    public static ExprObj ConvertIExprObjToExprObj(IExprObj obj)
    {
      return (ExprObj)obj;
    }

    /// <summary>
    /// The params array reaches lset as the same array, so set(a, b) and lset(a, b) see identical
    /// arguments.
    /// </summary>
    public Set set(params object[] p)
    {
      return lset(p);
    }

    /// <summary>
    /// Running total over every fragment run by this instance; nothing in this class resets it, so
    /// it grows across calls.
    /// </summary>
    private int userCodeCpuMilliseconds;
    public int UserCodeCpuMilliseconds
    {
      get { return userCodeCpuMilliseconds; }
    }
    /// <summary>
    /// Runs with a null hint and discards whatever the invoker returns.
    /// </summary>
    public void RunFragment(int codeFragmentId)
    {
      RunCode(codeFragmentId, null);
    }
    public object RunFragment(int codeFragmentId, string hint)
    {
      return RunCode(codeFragmentId, hint);
    }
    /// <summary>
    /// Runs with the "bool" hint and unboxes the result, so a null or non-bool result from the
    /// invoker throws instead of returning false.
    /// </summary>
    public bool RunCondition(int codeFragmentId)
    {
      return (bool)RunCode(codeFragmentId, "bool");
    }
    
    private IExecutor _scriptSupport;    
    private IMethodInvoker _methodInvoker;
    /// <summary>
    /// Must be called before RunFragment, RunCondition, RequestForm or UserParameters, because all
    /// of them dereference the two fields set here.
    /// </summary>
    public void Init(IExecutor executor, IMethodInvoker methodInvoker)
    {
      _scriptSupport = executor;
      _methodInvoker = methodInvoker;
    }

    public IExecutor ExecutorInstance
    {
      get
      {
        return _scriptSupport;
      }
    }

    /// <summary>
    /// Read from the executor on each access rather than stored, so it always reflects what the
    /// executor currently holds.
    /// </summary>
    public NameValueCollection RequestForm
    {
      get
      {
        return _scriptSupport.RequestForm;
      }
    }
    public NameValueCollection UserParameters
    {
      get
      {
        return _scriptSupport.UserParameters;
      }
    }

    /// <summary>
    /// Created once per instance; Request, Response and Browser all read through it.
    /// </summary>
    private HttpContextProvider _httpContextProvider = new HttpContextProvider();

    // Http related properties and methods
    public System.Web.HttpRequest Request
    {
      get
      {
        return _httpContextProvider.Request;
      }
    }
    public System.Web.HttpResponse Response
    {
      get
      {
        return _httpContextProvider.Response;
      }
    }
    public System.Web.HttpBrowserCapabilities Browser 
    {
      get
      {
        return _httpContextProvider.Browser;
      }
    }
    /// <summary>
    /// Unlike the three properties above it, this goes straight to HttpContext.Current and yields
    /// null when no HTTP request is active.
    /// </summary>
    public System.Web.HttpServerUtility Server
    {
      get
      {
        return System.Web.HttpContext.Current != null ? System.Web.HttpContext.Current.Server : null;
      }
    }
    /// <summary>
    /// The timer surrounds only the invoker call. If the invoker throws, the using block still
    /// disposes the timer but skips the addition, so failed runs add nothing to
    /// UserCodeCpuMilliseconds. The int cast drops any fraction of a millisecond.
    /// </summary>
    private object RunCode(int code, string hint)
    {
      object result = null;
      using (ThreadTimer timer = new ThreadTimer())
      {
        result = _methodInvoker.RunCode(this, code, hint);
        userCodeCpuMilliseconds += (int)timer.ElapsedCpuMillis;
      }
      return result;
    }
  }


  /// <summary>
  /// Script-facing wrapper around one declarator and an optional loop qualifier. Answers are read
  /// and written through the current runtime context, and numbers always use NumberFormat so text
  /// forms stay the same in every culture.
  /// </summary>
  public abstract class ExprObj : System.Reflection.IReflect, IExprObj, ISet
  {
    #region ñîõðàíÿåì N2-ôîðìàò ÷èñåë è èñïîëüçóåì âî âñåõ êîíâåððàöèÿõ ÷èñëî-â-ñòðîêó ñ ÿâíûì ôîðìàòîì

    /// <summary>
    /// Decimal separator "." and no group separator, used for every number-to-text and
    /// text-to-number conversion in this class; 1234.5 therefore always reads and writes as
    /// "1234.5" whatever the thread culture is.
    /// </summary>
    private static readonly System.Globalization.NumberFormatInfo numberFormat;
    public static System.Globalization.NumberFormatInfo NumberFormat
    {
      get
      {
        return numberFormat;
      }
    }
    static ExprObj()
    {
      numberFormat = new System.Globalization.NumberFormatInfo();
      numberFormat.NumberDecimalSeparator = ".";
      numberFormat.NumberGroupSeparator = "";
    }
    #endregion

    #region Í³ä³ðå·ëüîâààë³â³ ïîë³

    /// <summary>
    /// Declarator backing this object, read and replaced through Decl.
    /// </summary>
    private Declarator t;
    /// <summary>
    /// Null means no side loop; when set, it is passed to every response read and write so the
    /// answer for that loop iteration is addressed.
    /// </summary>
    private readonly System.Collections.ArrayList loopQualifier = null;
    /// <summary>
    /// Cache for get(): m_valueCached marks that m_value holds a response already read, including a
    /// null one.
    /// </summary>
    private string m_value = null;
    private bool m_valueCached = false;
    #endregion

    #region Êîíñòðóêòîðè

    protected ExprObj(Declarator decl) : this(decl, null)
    { }

    protected ExprObj(Declarator decl, System.Collections.ArrayList loopQualifier)
    {
      this.Decl = decl;
      this.loopQualifier = loopQualifier;
    }
    #endregion

    #region Âíóòð³øí³ ñâîéñòâà òà ôóíêö³¿

    /// <summary>
    /// Declarator ïîòî÷íîãî îá'şêòó (Question òà ³í.)
    /// </summary>
    protected internal Declarator Decl
    {
      get
      {
        return t;
      }
      set
      {
        t = value;
      }
    }

    /// <summary>
    /// Óòî÷íåííÿ ïîòî÷íîãî Declarator'à (Êâàë³ô³êàòîð).
    /// </summary>
    protected internal System.Collections.ArrayList LoopQualifier
    {
      get
      {
        return loopQualifier;
      }
    }
    /// <summary>
    /// Throws UserCodeException if this declarator is already on the declarator stack, which
    /// catches code that reaches itself again. Otherwise it pushes the loop identifiers with the
    /// qualifier, then the declarator, and recomputes the current loop qualifier from both stacks.
    /// </summary>
    protected internal void PushContext()
    {
      IRuntimeContext ctx = RuntimeContextProvider.CurrentContext;
      if (ctx.DeclStack.Contains(this.Decl))
        throw new UserCodeException("Recursive code detected", null, this.Decl.Ident);

      ctx.LoopStack.Push(this.Decl.LoopIdents, LoopQualifier);
      ctx.DeclStack.Push(this.Decl);
      ctx.SetCurrentLoopQualifier();
    }
    /// <summary>
    /// Undoes PushContext by popping the declarator and loop stacks and recomputing the qualifier;
    /// it is static because it only touches the shared context.
    /// </summary>
    protected internal static void PopContext()
    {
      IRuntimeContext ctx = RuntimeContextProvider.CurrentContext;
      ctx.DeclStack.Pop();
      ctx.LoopStack.Pop();
      ctx.SetCurrentLoopQualifier();
    }
    #endregion

    #region Reflection Compatibility
    #region Ïðåîáðàçóâàííÿ â ñòðîêó

    /// <summary>
    /// Kind name used in every NotSupportedException message below, together with the declarator's
    /// Ident.
    /// </summary>
    public abstract string getType();

    /// <summary>
    /// Type flags default to false; a subclass overrides only the ones that describe its question
    /// kind, and set(object) checks DATE.
    /// </summary>
    public virtual bool CODED
    {
      get
      {
        return false;
      }
    }

    public virtual bool DICHOTOMY
    {
      get
      {
        return false;
      }
    }

    public virtual bool COMPOUND
    {
      get
      {
        return false;
      }
    }

    public virtual bool OPEN
    {
      get
      {
        return false;
      }
    }

    public virtual bool DATE
    {
      get
      {
        return false;
      }
    }

    public virtual bool BOOL
    {
      get
      {
        return false;
      }
    }

    public virtual bool NUMERIC
    {
      get
      {
        return false;
      }
    }

    public virtual bool EXTERNAL
    {
      get
      {
        return false;
      }
    }

    public virtual bool CAPTURE_ORDER
    {
      get
      {
        return false;
      }
    }

    public virtual bool GEO
    {
      get
      {
        return false;
      }
    }

    public virtual bool PHOTO
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// label, text and instruction all resolve the declarator's localized string for the
    /// respondent's current language id.
    /// </summary>
    public virtual string label()
    {
      return this.Decl.Label.get(RuntimeContextProvider.CurrentContext.RespondentLangId);
    }

    public virtual string text()
    {
      return this.Decl.Text.get(RuntimeContextProvider.CurrentContext.RespondentLangId);
    }

    public virtual string instruction()
    {
      return this.Decl.Instruction.get(RuntimeContextProvider.CurrentContext.RespondentLangId);
    }


    protected string GetNoResponseString()
    {
      IRuntimeContext ctx = RuntimeContextProvider.CurrentContext;
      return this.GetNoResponseString(ctx.RespondentLangId);
    }

    /// <summary>
    /// When HTML encoding is switched on, either globally in LormeniaCfgSettings or for this
    /// survey's piping expressions, the no-response resource comes back as plain text; otherwise it
    /// is wrapped in an em element.
    /// </summary>
    protected string GetNoResponseString(int languageId)
    {
      IRuntimeContext ctx = RuntimeContextProvider.CurrentContext;
      if (Lormenia.Core.Common.LormeniaCfgSettings.HtmlEncode || ctx.SurveyInfo.HtmlEncodePipingExpressions)
        return ctx.GetResource("WI_NO_RESPONSE").get(languageId);
      return String.Format("<em>{0}</em>", ctx.GetResource("WI_NO_RESPONSE").get(languageId));
    }



    /// <summary>
    /// The first call reads the response from the context and caches it, even when it is null.
    /// Later calls return the cache until set on this same instance clears it, so a change made
    /// through another instance or another channel is not seen here.
    /// </summary>
    public virtual string get()
    {
      if (!this.m_valueCached)
      {
        this.m_value = RuntimeContextProvider.CurrentContext.GetResponse(this.Decl, this.LoopQualifier);
        this.m_valueCached = true;
      }
      return this.m_value;
    }

    /// <summary>
    /// Variables and recoded variables are rejected first. Constraint enforcement may change the
    /// value before it is stored, and the returned string is that changed value. A null value is
    /// stored as null in the response but as "" in the buffer, and the cache is cleared so the next
    /// get() reads again.
    /// </summary>
    public virtual string set(string sval)
    {  // Variables and recoded variables throw a NotSupportedException
      if (this.Decl.IsVariable || this.Decl.IsRecodedVariable)
        throw new System.NotSupportedException(
          string.Format(NumberFormat, "{0} {1} does not support set(string sval)", this.getType(), this.Decl.Ident));
      // Constraints have to be enforced before setting the response.
      sval = RuntimeContextProvider.CurrentContext.EnforceConstraints(this.Decl, sval, this.LoopQualifier,
                                                                      ConstraintEnforcementType.Script);
      // With a qualifier the response is written for that loop iteration; without one the
      // two-argument overload is used.
      if (this.LoopQualifier != null)
      {
        // A qualifier is specified when we have a side-loop
        RuntimeContextProvider.CurrentContext.SetResponse(this.Decl, this.LoopQualifier, sval);
      }
      else
      {
        RuntimeContextProvider.CurrentContext.SetResponse(this.Decl, sval);
      }
      // update the buffer
      if (sval != null)
        RuntimeContextProvider.CurrentContext.SetBuffer(this.Decl, sval);
      else
        RuntimeContextProvider.CurrentContext.SetBuffer(this.Decl, "");
      this.m_valueCached = false;
      return sval;
    }


    /// <summary>
    /// Turns a CLR value into text and passes it to set(string). For example 42 becomes "42", 1.5
    /// becomes "1.5", and true becomes "True". A null or DBNull value clears the response through
    /// set((string)null).
    /// </summary>
    public virtual string set(object sval)
    {
      if (this.Decl.IsVariable || this.Decl.IsRecodedVariable)
        throw new NotSupportedException(
          string.Format(NumberFormat, "{0} {1} does not support set(object sval)", this.getType(), this.Decl.Ident));
      if (sval != null && sval != System.DBNull.Value)
      {
        Type valueType = sval.GetType();
        // Special treatment for decimal, double and float.
        if (valueType == typeof(decimal))
        {
          // decimal, double and float all use the "G28" format with NumberFormat, so the separator
          // is always ".".
          return set(((decimal)sval).ToString("G28", NumberFormat));
        }
        if (valueType == typeof(double))
        {
          // On some systems, e.g. Windows XP SP2, conversion
          // of doubles is done with precision P=17.
          return set(((double)sval).ToString("G28", NumberFormat));
        }
        if (valueType == typeof(float))
        {
          return set(((float)sval).ToString("G28", NumberFormat));
        }
        if (valueType == typeof(bool))
        {
          return set(Convert.ToString((bool)sval));
        }
        // A JScript date is turned into a date string only when this object reports DATE; for
        // other kinds it falls through to the general conversion below.
        if (valueType == typeof(Microsoft.JScript.DateObject) && this.DATE)
        {
          return set(Microsoft.JScript.DatePrototype.toDateString(sval));
        }

        return set(Convert.ToString(sval, NumberFormat));
      }
      return set((string)null);
    }

    /// <summary>
    /// Returns NaN for an unanswered question and also for any answer that fails to parse, because
    /// every exception is swallowed; "3.5" gives 3.5, while "" or "abc" gives NaN.
    /// </summary>
    public virtual double toNumber()
    {
      try
      {
        string sval = this.get();
        if (sval != null)
          return double.Parse(sval, NumberFormat);
        return double.NaN;
      }
      catch { };

      return double.NaN;
    }

    /// <summary>
    /// A null or empty answer raises UserCodeException, but a non-empty answer that is not a number
    /// reaches decimal.Parse and raises its FormatException instead.
    /// </summary>
    public virtual decimal toDecimal()
    {
      string sval = this.get();
      if (string.IsNullOrEmpty(sval))
      {
        throw new UserCodeException("toDecimal function cannot be called on not answered question or question with not numeric answer");
      }
      return decimal.Parse(sval, NumberFormat);
    }

    /// <summary>
    /// Built on toNumber, so NaN raises UserCodeException. The cast truncates toward zero, so 7.9
    /// gives 7 and -7.9 gives -7.
    /// </summary>
    public virtual int toInt()
    {
      double num = toNumber();
      if (double.IsNaN(num))
        throw new UserCodeException("toInt function cannot be called on not answered question or question with not numeric answer");
      return (int)num;
    }

    /// <summary>
    /// Any non-empty answer counts as true, including "0" and "False"; only null or "" give false.
    /// </summary>
    public virtual bool toBoolean()
    {
      if (!string.IsNullOrEmpty(this.get()))
        return true;
      else
        return false;
    }

    /// <summary>
    /// Forwards to ToString, so a subclass that overrides ToString, as ExprObjAudioCapture does,
    /// changes what script gets from toString and valueOf.
    /// </summary>
    public virtual string toString()
    {
      return ToString();
    }

    /// <summary>
    /// Both accessors throw; a subclass that supports member lists must override both.
    /// </summary>
    public virtual System.Collections.Generic.List<string> MemberList
    {
      get
      {
        throw new System.NotSupportedException(
          string.Format(NumberFormat, "{0} {1} does not support this property.", this.getType(), this.Decl.Ident));
      }
      set
      {
        throw new System.NotSupportedException(
          string.Format(NumberFormat, "{0} {1} does not support this property.", this.getType(), this.Decl.Ident));
      }
    }


    /// <summary>
    /// The ISet members from here through getExprObjs throw NotSupportedException naming the kind
    /// and identifier; only set-like subclasses override them.
    /// </summary>
    public virtual bool inc(string mem)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the ISet interface", this.getType(), this.Decl.Ident));
    }
    public virtual SurveyArrayList members()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the ISet interface", this.getType(), this.Decl.Ident));
    }
    public virtual int size()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the ISet interface", this.getType(), this.Decl.Ident));
    }
    public virtual ISet union(ISet set)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the ISet interface", this.getType(), this.Decl.Ident));
    }
    public virtual ISet isect(ISet set)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the ISet interface", this.getType(), this.Decl.Ident));
    }
    public virtual ISet diff(ISet set)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the ISet interface", this.getType(), this.Decl.Ident));
    }
    public virtual object this[string member]
    {
      get
      {
        throw new System.NotSupportedException(
          string.Format(NumberFormat, "{0} {1} does not implement the ISet interface", this.getType(), this.Decl.Ident));
      }
    }
    public virtual object item(string member)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the ISet interface", this.getType(), this.Decl.Ident));
    }
    public virtual string value()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support value()", this.getType(), this.Decl.Ident));
    }
    public virtual string valueLabel()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support valueLabel()", this.getType(), this.Decl.Ident));
    }

    public virtual string valueLabel(int languageId)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support valueLabel()", this.getType(), this.Decl.Ident));
    }

    public virtual SurveyArrayList domainValues()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support domainValues()", this.getType(), this.Decl.Ident));
    }
    /// <summary>
    /// Explicit interface implementation to expose the internal (delegating)
    /// domainValues function as IExprObj (introduced by section [ScriptObjects])
    /// </summary>
    SurveyArrayList IExprObj.domainValues()
    {
      // The explicit IExprObj members forward to the public virtual methods, so an override in a
      // subclass is also what interface callers reach.
      return this.domainValues();
    }

    public virtual SurveyArrayList domainLabels()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support domainLabels()", this.getType(), this.Decl.Ident));
    }
    /// <summary>
    /// Explicit interface implementation to expose the internal (delegating)
    /// domainLabels function as IExprObj (introduced by section [ScriptObjects])
    /// </summary>
    SurveyArrayList IExprObj.domainLabels()
    {
      return this.domainLabels();
    }

    public virtual Set toSet()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support toSet()", this.getType(), this.Decl.Ident));
    }
    /// <summary>
    /// Explicit interface implementation to expose the internal (delegating)
    /// toSet function as IExprObj (introduced by section [ScriptObjects])
    /// </summary>
    ISet IExprObj.toSet()
    {
      return this.toSet();
    }

    public virtual SurveyArrayList categories()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support categories()", this.getType(), this.Decl.Ident));
    }
    /// <summary>
    /// Explicit interface implementation to expose the internal (delegating)
    /// categories function as IExprObj (introduced by section [ScriptObjects])
    /// </summary>
    SurveyArrayList IExprObj.categories()
    {
      return this.categories();
    }

    public virtual SurveyArrayList categoryLabels()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support categoryLabels()", this.getType(), this.Decl.Ident));
    }
    /// <summary>
    /// Explicit interface implementation to expose the internal (delegating)
    /// categoryLabels function as IExprObj (introduced by section [ScriptObjects])
    /// </summary>
    SurveyArrayList IExprObj.categoryLabels()
    {
      return this.categoryLabels();
    }

    public virtual SurveyArrayList values()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support values()", this.getType(), this.Decl.Ident));
    }
    /// <summary>
    /// Explicit interface implementation to expose the internal (delegating)
    /// values function as IExprObj (introduced by section [ScriptObjects])
    /// </summary>
    SurveyArrayList IExprObj.values()
    {
      return this.values();
    }

    public virtual ExprObj getExprObj(string mem)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support getExprObj(string mem)", this.getType(), this.Decl.Ident));
    }
    /// <summary>
    /// Explicit interface implementation to expose the internal (delegating)
    /// getExprObj function as IExprObj (introduced by section [ScriptObjects])
    /// </summary>
    IExprObj IExprObj.getExprObj(string mem)
    {
      return this.getExprObj(mem);
    }

    public virtual System.Collections.Hashtable getExprObjs()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support getExprObjs()", this.getType(), this.Decl.Ident));
    }
    /// <summary>
    /// Every IReflect lookup resolves against typeof(ExprObj) rather than the runtime subclass. A
    /// member declared only on a subclass is therefore not found, while overrides of ExprObj's
    /// virtual members still run through normal virtual dispatch.
    /// </summary>
    System.Reflection.FieldInfo System.Reflection.IReflect.GetField(string name, System.Reflection.BindingFlags bindingAttr)
    {
      return typeof(ExprObj).GetField(name, bindingAttr);
    }
    System.Reflection.FieldInfo[] System.Reflection.IReflect.GetFields(System.Reflection.BindingFlags bindingAttr)
    {
      return typeof(ExprObj).GetFields(bindingAttr);
    }
    System.Reflection.MemberInfo[] System.Reflection.IReflect.GetMember(string name, System.Reflection.BindingFlags bindingAttr)
    {
      return typeof(ExprObj).GetMember(name, bindingAttr);
    }

    System.Reflection.MemberInfo[] System.Reflection.IReflect.GetMembers(System.Reflection.BindingFlags bindingAttr)
    {
      return typeof(ExprObj).GetMembers(bindingAttr);
    }

    System.Reflection.MethodInfo System.Reflection.IReflect.GetMethod(string name, System.Reflection.BindingFlags bindingAttr)
    {
      return typeof(ExprObj).GetMethod(name, bindingAttr);
    }

    System.Reflection.MethodInfo System.Reflection.IReflect.GetMethod(string name, System.Reflection.BindingFlags bindingAttr,
      System.Reflection.Binder binder, System.Type[] types, System.Reflection.ParameterModifier[] modifiers)
    {
      return typeof(ExprObj).GetMethod(name, bindingAttr, binder, types, modifiers);
    }

    System.Reflection.MethodInfo[] System.Reflection.IReflect.GetMethods(System.Reflection.BindingFlags bindingAttr)
    {
      return typeof(ExprObj).GetMethods(bindingAttr);
    }

    System.Reflection.PropertyInfo[] System.Reflection.IReflect.GetProperties(System.Reflection.BindingFlags bindingAttr)
    {
      return typeof(ExprObj).GetProperties(bindingAttr);
    }

    System.Reflection.PropertyInfo System.Reflection.IReflect.GetProperty(string name, System.Reflection.BindingFlags bindingAttr,
      System.Reflection.Binder binder, System.Type returnType, System.Type[] types, System.Reflection.ParameterModifier[] modifiers)
    {
      return typeof(ExprObj).GetProperty(name, bindingAttr, binder, returnType, types, modifiers);
    }

    System.Reflection.PropertyInfo System.Reflection.IReflect.GetProperty(string name, System.Reflection.BindingFlags bindingAttr)
    {
      return typeof(ExprObj).GetProperty(name, bindingAttr);
    }

    /// <summary>
    /// An empty member name is the default-member call and yields ToString(). Any other name is
    /// invoked on this instance, and the target argument is ignored.
    /// </summary>
    object System.Reflection.IReflect.InvokeMember(string name, System.Reflection.BindingFlags invokeAttr, System.Reflection.Binder binder, object target,
      object[] args, System.Reflection.ParameterModifier[] modifiers, System.Globalization.CultureInfo culture, string[] namedParameters)
    {
      if (name.Length == 0)
      {
        return ToString(); // this refers to user written _toString() function
      }
      else
        return typeof(ExprObj).InvokeMember(name, invokeAttr, binder, this, args, modifiers, culture, namedParameters);
    }

    /// <summary>
    /// Throws NotImplementedException, so anything that reads this property through IReflect fails.
    /// </summary>
    System.Type System.Reflection.IReflect.UnderlyingSystemType
    {
      get
      {
        throw new System.NotImplementedException();
      }
    }
    #endregion
    #endregion

    #region Datetime-ôóíêö³¿

    /// <summary>
    /// Date accessors throw by default; date-type subclasses supply them.
    /// </summary>
    public virtual System.Nullable<DateTime> toDate()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support this function.", this.getType(), this.Decl.Ident));
    }

    public virtual int month()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support this function.", this.getType(), this.Decl.Ident));
    }

    public virtual int year()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support this function.", this.getType(), this.Decl.Ident));
    }

    public virtual int day()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support this function.", this.getType(), this.Decl.Ident));
    }

    public virtual string datestring()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support this function.", this.getType(), this.Decl.Ident));
    }
    #endregion

    #region GEO

    /// <summary>
    /// Geo accessors throw by default and are overridden by subclasses that hold a location.
    /// </summary>
    public virtual System.Nullable<Lormenia.Core.Common.GeoPoint> toGeoPoint()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not support this function.", this.getType(), this.Decl.Ident));
    }

    public virtual double latitude()
    {
      throw new System.NotSupportedException(
       string.Format(NumberFormat, "{0} {1} does not support this function.", this.getType(), this.Decl.Ident));
    }

    public virtual double longitude()
    {
      throw new System.NotSupportedException(
       string.Format(NumberFormat, "{0} {1} does not support this function.", this.getType(), this.Decl.Ident));
    }

    public virtual bool isNearBy(double latitude, double longitude, double distance)
    {
      throw new System.NotSupportedException(
       string.Format(NumberFormat, "{0} {1} does not support this function.", this.getType(), this.Decl.Ident));
    }
    #endregion

    #region Real-Time checks

    /// <summary>
    /// Real-time check helpers throw by default; each overload must be overridden on its own, since
    /// overriding the string form leaves the double form throwing.
    /// </summary>
    public virtual bool any(params string[] mems)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement any function", this.getType(), this.Decl.Ident));
    }

    public virtual bool any(params double[] mems)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement any function", this.getType(), this.Decl.Ident));
    }

    public virtual bool all(params string[] mems)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the all function", this.getType(), this.Decl.Ident));
    }

    public virtual bool none(params double[] mems)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the none function", this.getType(), this.Decl.Ident));
    }

    public virtual bool none(params string[] mems)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the none function", this.getType(), this.Decl.Ident));
    }

    public virtual bool between(double lowBound, double upBound)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the between function", this.getType(), this.Decl.Ident));
    }

    public virtual string GetAdditionalColumnValue(string code, string additionalColumnName)
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the GetAdditionalColumnValue function", this.getType(), this.Decl.Ident));
    }

    #endregion

    #region Audio recording functionality (MR-2068)

    /// <summary>
    /// Audio hooks throw by default; ExprObjAudioCapture overrides both.
    /// </summary>
    public virtual void startAudioCapture()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the StartAudioCapture function", this.getType(), this.Decl.Ident));
    }

    public virtual void stopAudioCapture()
    {
      throw new System.NotSupportedException(
        string.Format(NumberFormat, "{0} {1} does not implement the StopAudioCapture function", this.getType(), this.Decl.Ident));
    }

    #endregion

    #region Ñîâìåñòèìîñòü ñ ñèñòåìîé ñêðèïòîâîãî ïðîäóêòà
    /// <summary>
    /// The public valueOf returns the text form, while the explicit ISet.valueOf returns members(),
    /// which throws unless a subclass overrides it.
    /// </summary>
    public string valueOf()
    {
      return this.toString();
    }

    SurveyArrayList ISet.valueOf()
    {
      return this.members();
    }
    #endregion
  }


  /// <summary>
  /// Grid expression object whose domainLabels lists the labels of the domain members in their
  /// calculated display order.
  /// </summary>
  public class ExprObj3DGrid : ExprObj
  {
    /// <summary>
    /// Cached label list; it is reused only while the domain axis has no positive MaskId.
    /// </summary>
    private SurveyArrayList m_domainLabels = null;

    public ExprObj3DGrid(Declarator decl) : base(decl) { }
    public ExprObj3DGrid(Declarator decl, System.Collections.ArrayList loopQualifier)
      : base(decl, loopQualifier) { }

    public override string getType()
    {
      return "3DGrid";
    }
    /// <summary>
    /// Pushes this declarator's context so that each member's label is resolved inside this
    /// question's loop scope, then pops it before returning the list. The list is rebuilt when it
    /// is empty or when MaskId is positive, because the categories are then loaded dynamically and
    /// may differ between calls.
    /// </summary>
    public override SurveyArrayList domainLabels()
    {
      PushContext();

      Domain domain = this.Decl.Domain;
      Dir axis = domain.Dir;
      if (this.m_domainLabels == null || axis.MaskId > 0)
      {
        // MaskId notNull -> we have dynamically loaded categories
        this.m_domainLabels = new SurveyArrayList();
        // With sub-headers on, group-header entries are skipped. For an order of A, header H, B
        // the result holds the labels of A and B; with sub-headers off it holds all three.
        bool exUseSubHeaders = axis.UseSubHeaders;
        foreach (DirEnt ent in axis.CalculatedOrder)
          if (!exUseSubHeaders || !ent.IsGroupHeader)
        {
          // DomainIndex maps the display-order entry back to its position in domain.Members, and
          // that member's Ident selects the expression object whose label is taken.
          string memIdent = domain.Members[ent.DomainIndex].Ident;
          this.m_domainLabels.Add(
            this.getExprObj(memIdent).label());
        }
      }

      PopContext();
      return this.m_domainLabels;
    }
  }

  /// <summary>
  /// Audio-capture question: the stored response holds a recording name, and reads return a media
  /// URL built from it rather than the raw name.
  /// </summary>
  public class ExprObjAudioCapture : ExprObj
  {
    public ExprObjAudioCapture(Declarator decl) : base(decl) { }
    public ExprObjAudioCapture(Declarator decl, System.Collections.ArrayList loopQualifier)
      : base(decl, loopQualifier) { }

    public override string getType()
    {
      return "AUDIO_CAPTURE";
    }

    /// <summary>
    /// Skips the base cache, so each call reads the response again and rebuilds the URL.
    /// </summary>
    public override string get()
    {
      return GetAudioUrl();
    }

    public override string ToString()
    {
      return GetAudioUrl();
    }

    /// <summary>
    /// Returns "" when no recording name is stored. Otherwise the registered
    /// ISurveyMediaCaptureUrlProvider builds the URL from the project id, the recording name, the
    /// respondent id as text, Sid, the request's "__sid__" value and the Uri.
    /// </summary>
    private string GetAudioUrl()
    {
      var ctx = RuntimeContextProvider.CurrentContext;
      var recordingName = ctx.GetResponse(Decl, LoopQualifier);

      if (string.IsNullOrWhiteSpace(recordingName))
      {
        return string.Empty;
      }

      var info = ctx.RequestInfo;
      return Lormenia.SurveyEngine.Common.ServiceLocator.Locator
        .GetService<ISurveyMediaCaptureUrlProvider>("")
        .GetAudioCaptureUrl(info.ProjectId, recordingName, info.RespondentId.ToString(), info.Sid, info.GetString("__sid__"), info.Uri);
    }

    /// <summary>
    /// Finds the first AudioCaptureInput in the question's input layout cell (0, 0) and returns
    /// quietly if there is none. It then starts recording with that input's minimum and maximum
    /// durations and, when a non-blank recording name comes back, stores it through set(string), so
    /// constraints and the buffer update apply.
    /// </summary>
    public override void startAudioCapture()
    {
      var ctx = RuntimeContextProvider.CurrentContext;

      var question = ctx.GetQuestionStmt(Decl.Ident).Question;
      var inputLayoutGroup = question.InputLayout.GetContent(0, 0);
      var input = inputLayoutGroup.Parts
        .OfType<DataCarriers.VisualElements.AudioCaptureInput>()
        .FirstOrDefault();

      if (input == null)
        return;

      var service = ServiceLocator.Locator.GetService<IOfflineAppScriptingActions>("");
      var rec = service.StartAudioCapture(input.MinDurationInSeconds, input.MaxDurationInSeconds);

      if (string.IsNullOrWhiteSpace(rec))
        return;

      // store audio recording name to value 
      set(rec);
    }

    /// <summary>
    /// Reads the raw response directly instead of through get(), which would return a URL, and does
    /// nothing when no recording name is stored.
    /// </summary>
    public override void stopAudioCapture()
    {
      // Value (recording name) must be immutable, so not doing any store on this case

      var ctx = RuntimeContextProvider.CurrentContext;
      var recordingName = ctx.GetResponse(Decl, LoopQualifier);
      if (string.IsNullOrWhiteSpace(recordingName))
        return;

      var service = ServiceLocator.Locator.GetService<IOfflineAppScriptingActions>("");
      service.StopAudioCapture(recordingName);
    }

  }

  /// <summary>
  /// Auto-increment loop variable: size() reports the loop's iteration count instead of a set size.
  /// </summary>
  public class ExprAutoIncrement : ExprObjCoded
  {
    public ExprAutoIncrement(Declarator decl)
      : base(decl) { }
    public ExprAutoIncrement(Declarator decl, System.Collections.ArrayList loopQual)
      : base(decl, loopQual) { }

    /// <summary>
    /// The count comes from the runtime context for this declarator and qualifier, not from stored
    /// members.
    /// </summary>
    public override int size()
    {
      return RuntimeContextProvider.CurrentContext.GetNumberOfLoopIterations(Decl, LoopQualifier);
    }

    /// <summary>
    /// Returns the response string itself through the cached get(), so piping shows the stored
    /// value.
    /// </summary>
    public override string ToString()
    {
      return get();
    }

    public override string getType()
    {
      return "AUTOINCREMENT";
    }
  }
}
