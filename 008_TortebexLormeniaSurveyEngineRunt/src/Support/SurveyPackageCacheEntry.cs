/*
 * Holds one loaded survey package together with its project id, cache variant, survey
 * configuration and per-entry lookup tables. One Initialize overload wraps an already built
 * in-memory package with a stub config. The other deserializes a package file, reads survey.config
 * beside it and derives the offline and CATI flags from the execution mode. Flags such as
 * IsPreview and IsQuickTest are computed from the stored variant on each read.
 */
#region using

using System.Collections;
using System.Diagnostics;
using System.IO;
using Tortebex.Lormenia.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util;

#endregion

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
  /// <summary>
  /// Contains a survey package with corresponding configuration items, method infos, etc that is stored in cache
  /// </summary>
  public class SurveyPackageCacheEntry
  {
    private CacheVariant _cacheVariant;
    private string _projectId;
    private SurveyConfig _surveyConfig;
    private SurveyPackage _surveyPackage;

    /// <summary>
    /// Synchronized wrappers let several threads add to these tables through the shared entry.
    /// </summary>
    private readonly Hashtable _methodInfos = Hashtable.Synchronized(new Hashtable());
    private readonly Hashtable _searchableAnswerIndexes = Hashtable.Synchronized(new Hashtable());

    public string ProjectId { get { return _projectId; } }

    public SurveyConfig SurveyConfig { get { return _surveyConfig;} }
    public Hashtable MethodInfos { get { return _methodInfos; } }
    public Hashtable SearchableAnswerIndexes { get { return _searchableAnswerIndexes; } }

    public CacheVariant CacheVariant { get { return _cacheVariant; } }
    private bool _isInitialized;
    public bool IsInitialized { get { return _isInitialized; } }

    public bool IsInMemorySurveyPackage { get { return _cacheVariant.IsInMemory(); } }

    public bool IsPreview { get { return _cacheVariant == CacheVariant.Preview; } }
    /// <summary>
    /// True for in-memory variants other than Preview.
    /// </summary>
    public bool IsQuickTest { get { return IsInMemorySurveyPackage && !IsPreview; } }
    
    private bool _isOffline;
    public bool IsOffline { get { return _isOffline; } }

    private bool _isCati;
    public bool IsCati { get { return _isCati; } set { _isCati = value; } }

    public int? DbVersion { get; set; }

    public string CacheKey { get; set; }

    public SurveyPackage SurveyPackage
    {
      get { return _surveyPackage; }
    }

    /// <summary>
    /// Must run after the package is set, because the fallback config reads the SQL server name
    /// from the package's survey info.
    /// </summary>
    private SurveyConfig GetSurveyConfig(string path)
    {
      string surveyConfigPath = Path.Combine(path, "survey.config");

      if (File.Exists(surveyConfigPath))
      {
        var surveyConfigProvider = Common.ServiceLocator.Locator.GetService<ISurveyConfigProvider>();
        return surveyConfigProvider.GetSurveyConfig(surveyConfigPath);
      }

      return new SurveyConfig(_surveyPackage.SurveyInfo.SQLServerName);
    }

    /// <summary>
    /// Initializes the SurveyPackageCacheEntry with a survey and the corresponding survey config. Normally invoked by the SurveyPackageCacheEntryFactory.
    /// </summary>
    public void Initialize(string projectId, SurveyPackage surveyPackage, CacheVariant cacheVariant)
    {
      if (TraceSwitches.SurveyPackageCacheSwitch.Enabled)
        Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Initialize\tCacheVariant={0}", cacheVariant), "SurveyPackageCacheEntry");

      _surveyPackage = surveyPackage;
      _isInitialized = true;
      _cacheVariant = cacheVariant;
      _projectId = projectId;
      // An in-memory package has no folder to read survey.config from, so a default config is
      // used.
      _surveyConfig = new SurveyConfig(); //inmemory stub
      _isCati = false;
    }

    /// <summary>
    /// Initializes the SurveyPackageCacheEntry with a survey and the corresponding survey config. Normally invoked by the SurveyPackageCacheEntryFactory.
    /// </summary>
    public void Initialize(string projectId, string path, string binFile, CacheVariant cacheVariant, LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
    {
      _projectId = projectId;

      _cacheVariant = cacheVariant;

      string surveyPackageFile = Path.Combine(path, binFile);

      // Logs the package file size, or "FileNotFound" when the file is absent, before
      // deserialization.
      if (TraceSwitches.SurveyPackageCacheSwitch.Enabled)
        Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Initialize\tCacheVariant={0}\t{1}\t{2}", cacheVariant, binFile, File.Exists(surveyPackageFile) ? new FileInfo(surveyPackageFile).Length.ToString(System.Globalization.CultureInfo.InvariantCulture) : "FileNotFound"), "SurveyPackageCacheEntry");

      _surveyPackage = Common.ServiceLocator.Locator.GetService<ISurveyPackageDeserializer>().DeserializeSurveyPackage(surveyPackageFile);
      _isInitialized = true;
      // Runs after the package assignment above, which the fallback in GetSurveyConfig needs.
      _surveyConfig = GetSurveyConfig(path);
      // Capi and OfflineMirror count as offline; Cati sets only the CATI flag.
      _isOffline = surveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Capi || surveyExecutionMode == LormeniaConstants.SurveyExecutionMode.OfflineMirror;
      _isCati = surveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Cati;
    }
  }
}
