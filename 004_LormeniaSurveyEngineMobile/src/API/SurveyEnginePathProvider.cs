/*
 * Lays out the survey engine's on-device folder tree under one root and hands out file paths
 * inside it. The constructor derives each folder from the root, creates it on disk, and then sets
 * the configuration's data root to the same root. A process-wide instance is installed through
 * SetCurrentPathProvider and read through Current, which throws SurveyEnginePathException until
 * one is set. Per-project and per-upload paths are built by joining ids under these folders,
 * without creating anything on disk.
 */
using System;
using System.IO;
using Lormenia.Configuration;

namespace Lormenia.SurveyEngine.Mobile.API
{
  /// <summary>
  /// Thrown by Current when no provider has been installed.
  /// </summary>
  public class SurveyEnginePathException : ApplicationException
  {
    public SurveyEnginePathException()
    {
    }

    public SurveyEnginePathException(string message) : base(message)
    {
    }

    public SurveyEnginePathException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }

  public class SurveyEnginePathProvider
  {
    /// <summary>
    /// Shared by the whole process, and each SetCurrentPathProvider call replaces it outright.
    /// </summary>
    private static SurveyEnginePathProvider _currentProvider;
    
    private readonly string _root;
    private readonly string _defaultAssetUrl;
    private readonly string _confirmData;
    private readonly string _surveysRootPath;
    private readonly string _tempPath;
    private readonly string _wiPath;
    private readonly string _fileLibrary;
    /// <summary>
    /// This is the only writable field, so the folder can be repointed after construction, but the
    /// setter does not create the new folder.
    /// </summary>
    private string _customCodeLibrary;
    private readonly string _imageUploadFolder;
    private readonly string _videoUploadFolder;
    private readonly string _audioUploadFolder;

    public string Root => _root;
    public string ConfirmData => _confirmData;
    public string SurveysRoot => _surveysRootPath;
    public string Temp => _tempPath;
    public string FileLibrary => _fileLibrary;
    // Directory where a client can put its own assemblies with custom code libraries, 
    // used only when we run on Android FlightDeck
    public string CustomCodeLibrary
    {
      get { return _customCodeLibrary; }
      set { _customCodeLibrary = value; }
    }
    public string ImageUploadFolder => _imageUploadFolder;
    public string DefaultAssetUrl => _defaultAssetUrl;
    /// <summary>
    /// These asset folders are derived from the asset URL on each read and are never created on
    /// disk.
    /// </summary>
    public string BaseAssetFolder => Path.Combine(_defaultAssetUrl, "web");
    public string ClientUtilAssetFolder => Path.Combine(BaseAssetFolder, "cf_clientutil");
    public string MobileThemesAssetFolder => Path.Combine(ClientUtilAssetFolder, "mobile");
    public string VideoUploadFolder => _videoUploadFolder;
    public string AudioUploadFolder => _audioUploadFolder;

    public static SurveyEnginePathProvider Current
    {
      get
      {
        if (_currentProvider == null)
          throw new SurveyEnginePathException("Current Single Path provider is not provided");
        return _currentProvider;
      }
    }
    
    public SurveyEnginePathProvider(string root, string defaultAssetUrl)
    {
      _root = root;
      _defaultAssetUrl = defaultAssetUrl;

      _confirmData = root;
      _surveysRootPath = Path.Combine(_confirmData, "surveys");
      _wiPath = Path.Combine(_surveysRootPath, "wi");
      // CreateDirectory also creates the surveys folder above wi, and it does nothing if the
      // folder already exists.
      Directory.CreateDirectory(_wiPath); 

      _tempPath = Path.Combine(_confirmData, "temp");
      Directory.CreateDirectory(_tempPath);


      _fileLibrary = Path.Combine(_root, "isa");
      Directory.CreateDirectory(_fileLibrary);

      _customCodeLibrary = Path.Combine(_root, "ccl");
      Directory.CreateDirectory(_customCodeLibrary);

      _imageUploadFolder = Path.Combine(_root, "imageupload");
      Directory.CreateDirectory(_imageUploadFolder);

      _videoUploadFolder = Path.Combine(_root, "videoupload");
      Directory.CreateDirectory(_videoUploadFolder);

      _audioUploadFolder = Path.Combine(_root, "audioupload");
      Directory.CreateDirectory(_audioUploadFolder);

      // This runs last, after every folder has been created, so configuration points at a root
      // whose tree is already in place.
      LormeniaConfiguration.ConfirmData = _root;
    }

    public static void SetCurrentPathProvider(SurveyEnginePathProvider provider)
    {
      _currentProvider = provider;
    }

    /// <summary>
    /// No folder is created here; for root R and project P the result is R/surveys/wi/P.
    /// </summary>
    public string GetProjectPath(string projectId)
    {
      return Path.Combine(_wiPath, projectId);
    }

    public string GetCompanyFileLibraryPath(string companyFolder)
    {
      return Path.Combine(_fileLibrary, companyFolder);
    }

    public static string GetImageFilename(string imageId)
    {
      // The id is not checked and .jpg is always appended, so an id of 42 gives 42.jpg.
      return imageId + ".jpg";
    }

    public string GetImageUploadPath(string projectId, string imageId)
    {
      return Path.Combine(ImageUploadFolder, projectId, GetImageFilename(imageId));
    }

    public string GetImageUploadThumbPath(string projectId, string imageId)
    {
      // Thumbnails sit in a thumb subfolder of the project's image folder and use the same file
      // name as the full image.
      return Path.Combine(ImageUploadFolder, projectId, "thumb", GetImageFilename(imageId));
    }

    public string GetVideoUploadPath(string projectId, string uploadId)
    {
      // The upload id is used as the file name as given, with no extension added.
      return Path.Combine(VideoUploadFolder, projectId, uploadId);
    }

    public string GetAudioUploadPath(string projectId, string uploadId)
    {
      return Path.Combine(AudioUploadFolder, projectId, uploadId);
    }
  }
}
