/*
 * Reads and writes survey preferences stored as key-value rows, running each operation through the
 * inherited Perform with the project id, which supplies the connection. Key lookups first test
 * whether a row exists and then fetch it. The overloads that take a default insert it when the key
 * is absent, so a read can also write.
 */
using System;
using System.Globalization;
using System.Linq;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data.Model;

namespace Lormenia.SurveyEngine.Mobile.Data
{
  public class SurveyPrefDataManager : DatabaseManager
  {
    public SurveyPrefDataManager()
    {
    }

    public SurveyPrefDataManager(SurveyEnginePathProvider pathProvider) : base(pathProvider)
    {
    }

    public void SetPref(string projectId, SurveyPref surveyPref)
    {
      InsertOrUpdatePref(projectId, surveyPref);
    }

    public void InsertOrUpdatePref(string projectId, SurveyPref surveyPref)
    {
      Perform(projectId, connection =>
      {
        // Update matches on the primary key, so this existence check decides between overwriting
        // an existing row and inserting a new one.
        if (connection.Table<SurveyPref>().Any(p => p.Key.Equals(surveyPref.Key)))
          connection.Update(surveyPref);       
        else
          connection.Insert(surveyPref);
      });
    }

    /// <summary>
    /// When the key is missing, the default is stored as invariant text, so 30 is saved and
    /// returned as "30". Later calls then return that saved row whatever default they pass.
    /// </summary>
    public SurveyPref GetPref(string projectId, string key, int defaultValue)
    {
      SurveyPref pref = null;
      Perform(projectId, connection =>
      {
        if (connection.Table<SurveyPref>().Any(p => p.Key.Equals(key)))
          pref = connection.Table<SurveyPref>().First(p => p.Key.Equals(key));
        else
        {
          pref = new SurveyPref
          {
            Key = key,
            Value = defaultValue.ToString(CultureInfo.InvariantCulture)
          };
          connection.Insert(pref);
        }
      }); 
      return pref;
    }

    public SurveyPref GetPref(string projectId, string key, string defaultValue)
    {
      SurveyPref pref = null;
      Perform(projectId, connection =>
      {
        if (connection.Table<SurveyPref>().Any(p => p.Key.Equals(key)))
          pref = connection.Table<SurveyPref>().First(p => p.Key.Equals(key));
        else
        {
          pref = new SurveyPref
          {
            Key = key,
            Value = defaultValue
          };
          connection.Insert(pref);
        }
      });
      return pref;
    }

    /// <summary>
    /// Unlike the other overloads, this returns null and writes nothing when the key is absent.
    /// </summary>
    public SurveyPref GetPref(string projectId, string key)
    {
      SurveyPref pref = null;
      Perform(projectId, connection =>
      {
        if (connection.Table<SurveyPref>().Any(p => p.Key.Equals(key)))
        pref = connection.Table<SurveyPref>().First(p => p.Key.Equals(key));
      });
      return pref;
    }

    /// <summary>
    /// sqlite-net deletes by primary key, so only the passed preference's Key matters.
    /// </summary>
    public void DeletePref(string projectId, SurveyPref surveyPref)
    {
      Perform(projectId, connection =>
      {
        connection.Delete(surveyPref);
      });
    }
  }
}
