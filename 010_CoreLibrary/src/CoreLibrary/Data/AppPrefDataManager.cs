/*
 * Stores and reads string key-value preferences in an AppPref table, running every database step
 * inside a callback passed to Perform. Reads check for the key with Any before calling First, so a
 * missing key gives null instead of an exception from First. The typed setters turn their values
 * into strings with the invariant culture and pass them to the string setter. Every write goes
 * through InsertOrUpdatePref, which chooses Update or Insert depending on whether the key already
 * exists. The defaulting GetPref overloads write the default back to the table, so a later plain
 * GetPref finds the row.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;
using System;
using CoreLibrary.Data.Model;
using System.Globalization;

namespace CoreLibrary.Data
{
    public class AppPrefDataManager : CoreDatabaseManager
    {
        /// <summary>
        /// Returns null when no row has the key.
        /// </summary>
        public AppPref GetPref(string key)
        {
            AppPref result = null;
            Perform(connection =>
            {
                if (connection.Table<AppPref>().Any(p => p.Key.Equals(key)))
                {
                    result = connection.Table<AppPref>().First(p => p.Key.Equals(key));
                }
            });

            return result;
        }

        /// <summary>
        /// Makes sure the pref exists and has a value. A missing key gets a new row holding
        /// defaultValue, and a stored null Value is overwritten with defaultValue through Update.
        /// The object returned is the one that was written, not a fresh read from the table.
        /// </summary>
        public AppPref GetPref(string key, string defaultValue)
        {
            AppPref result = null;
            Perform(connection =>
            {
                if (connection.Table<AppPref>().Any(p => p.Key.Equals(key)))
                {
                    result = connection.Table<AppPref>().First(p => p.Key.Equals(key));
                    if (result.Value == null)
                    {
                        var appPref = new AppPref { Key = key, Value = defaultValue };
                        connection.Update(appPref);
                        result = appPref;
                    }
                }
                else
                {
                    var appPref = new AppPref { Key = key, Value = defaultValue };
                    connection.Insert(appPref);
                    result = appPref;
                }
            });

            return result;
        }

        /// <summary>
        /// For example, a defaultValue of 5 is stored and returned as the string "5".
        /// </summary>
        public AppPref GetPref(string key, int defaultValue)
        {
            return GetPref(key, defaultValue.ToString());
        }

        /// <summary>
        /// bool.ToString gives "True" or "False", and that text is what gets stored.
        /// </summary>
        public AppPref GetPref(string key, bool defaultValue)
        {
            return GetPref(key, defaultValue.ToString());
        }

        public int GetPrefInt(string key)
        {
            // Uses int.Parse on the stored text, so a Value that is not an integer string throws a
            // FormatException.
            return int.Parse(GetPref(key).Value);
        }

        public string GetPrefString(string key)
        {
            return GetPref(key).Value;
        }

        public void SetPref(IList<AppPref> appPrefs)
        {
            // The whole list is written inside a single Perform call, so one connection handles
            // every item.
            Perform(connection =>
            {
                foreach (var appPref in appPrefs)
                {
                    InsertOrUpdatePref(connection, appPref);
                }
            });
        }

        public void SetPref(AppPref appPref)
        {
            Perform(connection => { InsertOrUpdatePref(connection, appPref); });
        }

        public void SetPref(string key, bool value)
        {
            SetPref(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public void SetPref(string key, float value)
        {
            // The invariant culture keeps the stored text the same on every device locale, so 1.5f
            // is always stored as "1.5" and never as "1,5".
            SetPref(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public void SetPref(string key, int value)
        {
            SetPref(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public void SetPref(string key, string value)
        {
            Perform(connection => { InsertOrUpdatePref(connection, new AppPref {Key = key, Value = value}); });
        }

        /// <summary>
        /// Whether a row exists is decided only by Key. Update then matches the row on the table's
        /// primary key as the AppPref model defines it.
        /// </summary>
        public void InsertOrUpdatePref(SQLiteConnection connection, AppPref appPref)
        {
            if (connection.Table<AppPref>().Any(p => p.Key.Equals(appPref.Key)))
            {
                connection.Update(appPref);
            }
            else
            {
                connection.Insert(appPref);
            }
        }
    }
}
