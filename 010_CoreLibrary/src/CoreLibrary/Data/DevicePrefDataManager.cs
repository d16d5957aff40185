/*
 * Reads and writes key/value device preferences in a SQLite table. Each operation runs its queries
 * inside a connection passed to the lambda by the inherited Perform, and results are copied out
 * through captured locals. A plain lookup returns null when the key is absent. The overloads that
 * take a default also persist it, either by inserting a new row or by replacing a null Value, so
 * later reads see the default. The int and bool overloads turn the default into text and reuse the
 * string path, and both setters decide between Update and Insert by whether the key already
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreLibrary.Data.Model;
using SQLite;

namespace CoreLibrary.Data
{
    public class DevicePrefDataManager : DeviceDatabaseManager
    {
        #region Get
        /// <summary>
        /// Returns null when no row has the key; the Any check comes first so that First is only
        /// called when a match exists and cannot throw for a missing key.
        /// </summary>
        public DevicePref GetPref(string key)
        {
            DevicePref result = null;
            Perform((connection) =>
            {
                if (connection.Table<DevicePref>().Any(p => p.Key.Equals(key)))
                {
                    result = connection.Table<DevicePref>().First(p => p.Key.Equals(key));
                }
            });
            return result;
        }

        /// <summary>
        /// Unlike the single-argument lookup, this one can write. A missing key gets a new row
        /// holding defaultValue, and that new object is returned.
        /// </summary>
        public DevicePref GetPref(string key, string defaultValue)
        {
            DevicePref result = null;
            Perform((connection) =>
            {
                if (connection.Table<DevicePref>().Any(p => p.Key.Equals(key)))
                {
                    result = connection.Table<DevicePref>().First(p => p.Key.Equals(key));
                    // A stored null Value counts as missing: a fresh object with the same Key and
                    // the default Value is written with Update and returned in place of the loaded
                    // row.
                    if (result.Value == null)
                    {
                        DevicePref devicePref = new DevicePref { Key = key, Value = defaultValue };
                        connection.Update(devicePref);
                        result = devicePref;
                    }
                }
                else
                {
                    DevicePref devicePref = new DevicePref { Key = key, Value = defaultValue };
                    connection.Insert(devicePref);
                    result = devicePref;
                }
            });
            return result;
        }

        public DevicePref GetPref(string key, int defaultValue)
        {
            return GetPref(key, defaultValue.ToString());
        }

        public DevicePref GetPref(string key, bool defaultValue)
        {
            // bool.ToString gives "True" or "False", so the default is stored with that
            // capitalisation; an int default of 5 is stored as "5".
            return GetPref(key, defaultValue.ToString());
        }
        #endregion

        #region Set
        /// <summary>
        /// Every preference in the list is written within a single Perform call. An empty list
        /// writes nothing.
        /// </summary>
        public void SetPref(IList<DevicePref> devicePrefs)
        {
            Perform((connection) =>
            {
                foreach (var pref in devicePrefs)
                {
                    InsertOrUpdatePref(connection, pref);
                }
            });
        }

        public void SetPref(DevicePref devicePref)
        {
            Perform((connection) =>
            {
                InsertOrUpdatePref(connection, devicePref);
            });
        }
        #endregion

        #region Helper
        /// <summary>
        /// Existence is decided by Key alone. On a match the whole object is written with Update;
        /// otherwise it is inserted. It takes a connection so it can run inside an existing Perform
        /// lambda.
        /// </summary>
        public void InsertOrUpdatePref(SQLiteConnection connection, DevicePref devicePref)
        {
            if (connection.Table<DevicePref>().Any(p => p.Key.Equals(devicePref.Key)))
            {
                connection.Update(devicePref);
            }
            else
            {
                connection.Insert(devicePref);
            }
        }
        #endregion
    }
}
