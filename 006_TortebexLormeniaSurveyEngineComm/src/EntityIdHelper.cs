namespace Tortebex.Lormenia.SurveyEngine.Common
{
  using System;
  using System.Runtime.Serialization;

  /// <summary>
  /// Serializable object containing some data from a file.
  /// </summary>
  [Serializable()]
  public sealed class SynchronizationFileStamp : ISerializable
  {
    /// <summary>
    /// Field names must stay in step with the keys written in GetObjectData and read in the
    /// deserializing constructor, or stored stamps stop loading.
    /// </summary>
    private DateTime modificationTime;
    private string name;
    private bool fileExists;
    private byte[] fileContents;

    /// <summary>
    /// Constructs an empty SynchronizationFileStamp
    /// </summary>
    public SynchronizationFileStamp()
    {
    }

    /// <summary>
    /// Constructs a SynchronizationFileStamp with the given name and modification date.
    /// </summary>
    public SynchronizationFileStamp(string name, DateTime modificationTime, bool fileExists)
    {
      this.name = name;
      this.modificationTime = modificationTime;
      this.fileExists = fileExists;
    }

    /// <summary>
    /// Deserializing constructor. This is necessary to ensure backwards compatibility 
    /// with previous versions of the survey runtime where the 
    /// SynchronizationFileStamp was simply a DateTime 
    /// </summary>
    private SynchronizationFileStamp(SerializationInfo info, StreamingContext context)
    {
      // Data without a "__version" entry makes GetInt32 throw SerializationException, so such data
      // is read as version 1.
      int version = 1;
      try {
        version = info.GetInt32("__version");
      } catch (SerializationException) {
        // Ignore
      }

      // Each block only adds to the one before it, so a version 3 stream passes through all three
      // blocks in order.
      if(version>=1) {
        modificationTime = info.GetDateTime("modificationTime");
        name = info.GetString("name");

        // Version 1 data has no flag, so a modification time of DateTime.MaxValue is taken to mean
        // the file does not exist.
        fileExists = modificationTime != DateTime.MaxValue;
      }

      if(version>=2) {
        // From version 2 on, the stored flag replaces the value derived from the time.
        fileExists = info.GetBoolean("fileExists");
      }

      if (version >= 3)
      {
        // Stays null for older data. The contents may also have been stored as null.
        fileContents = (byte[])info.GetValue("fileContents", typeof (byte[]));
      }

    }

    /// <summary>
    /// Gets/sets the contents of the file.
    /// </summary>
    public Byte[] FileContents
    {
      get
      {
        return fileContents;
      }
      set
      {
        fileContents = value;
      }
    }

    /// <summary>
    /// Gets/sets the modification time of the file.
    /// </summary>
    public DateTime ModificationTime
    {
      get
      {
        return modificationTime;
      }
      set
      {
        modificationTime = value;
      }
    }

    /// <summary>
    /// Gets/sets the name of the file.
    /// </summary>
    public string Name
    {
      get
      {
        return name;
      }
      set
      {
        name = value;
      }
    }

    /// <summary>
    /// Indicates this represents a file that exists
    /// </summary>
    public bool FileExists
    {
      get
      {
        return fileExists;
      }
      set
      {
        fileExists = value;
      }
    }

    /// <summary>
    /// Serialization function called by .net remoting
    /// </summary>
    [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.Demand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Every key the constructor reads for this version number must be written here.
      info.AddValue("__version", 3); // This need to be incremented if more information is added to the class and added to the deserializing constructor

      info.AddValue("modificationTime", modificationTime);
      info.AddValue("name", name);
      info.AddValue("fileExists", fileExists);
      info.AddValue("fileContents", fileContents);
    }
  }

  /// <summary>
  /// Plain holder. Both IDs start at 0 and LastSynchronized is DateTime.MinValue until it is set.
  /// </summary>
  public sealed class SynchronizationInfo
  {
    private int respondentId = 0;	// Respondent ID from Server
    private int responseId = 0;	// Response ID from cache
    private DateTime lastSynchronized;	// Last time the RemoteContext was synchronized


    /// <summary>
    /// Constructs a SynchronizationInfo 
    /// </summary>
    public SynchronizationInfo()
    { }

    /// <summary>
    /// Response ID from cache.
    /// </summary>
    public int ResponseId
    {
      get { return responseId; }
      set { responseId = value; }
    }

    /// <summary>
    /// Respondent ID from Server.
    /// </summary>
    public int RespondentId
    {
      get { return respondentId; }
      set { respondentId = value; }
    }

    /// <summary>
    /// Last time the RemoteContext was synchronized.
    /// </summary>
    public DateTime LastSynchronized
    {
      get { return lastSynchronized; }
      set { lastSynchronized = value; }
    }
  }
}
