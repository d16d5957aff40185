/*
 * Runs any SQL text against the database and returns each result row as a dictionary of column
 * name to text value. RunQuery prepares and steps the statement inside Perform, collects the rows
 * into CustomTable objects, and then copies each one's fields into a plain dictionary. CustomTable
 * is a simple string-keyed field store. CustomTablePropertyInfo presents one of its fields through
 * the PropertyInfo interface, so reflection-style code can read or write it by name. Any exception
 * in RunQuery becomes a single error entry rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SQLite;

namespace CoreLibrary.Data
{
    public class QueryPadDataManager : CoreDatabaseManager
    {
        /// <summary>
        /// Arguments are bound in order as text, so args[0] fills the first ? placeholder. The
        /// columns list filters by exact match against the statement's column names. If anything
        /// throws, the returned list holds one dictionary with the key "ERROR " (trailing space
        /// included) and the exception text, and no row data.
        /// </summary>
        public List<Dictionary<string, string>> RunQuery(string query, List<string> args, List<string> columns)
        {
            var results = new List<Dictionary<string, string>>();
            try
            {
                // Each row is read straight from the statement; only the listed columns are kept,
                // as text, in the row's CustomFields.
                List<object> result = new List<object>();
                Perform(connection =>
                {
                    // The statement is prepared outside the try, so if preparation itself throws
                    // there is no statement to finalize.
                    var statement = SQLite3.Prepare2(connection.Handle, query);
                    try
                    {
                        for (int i = 0; i < args.Count; i++)
                        {
                            // SQLite parameter indexes start at 1, hence i + 1.
                            SQLite3.BindText(statement, i + 1, args[i], -1, new IntPtr(-1));
                        }

                        // Stepping stops at the first result other than Row, which includes Done
                        // after the last row.
                        while (SQLite3.Step(statement) == SQLite3.Result.Row)
                        {
                            var row = new CustomTable();
                            for (int i = 0; i < SQLite3.ColumnCount(statement); i++)
                            {
                                string name = SQLite3.ColumnName16(statement, i);
                                // If the query returns two columns with the same listed name, both
                                // pass this test and the later one overwrites the earlier in the
                                // row.
                                if (columns.Contains(name) && SQLite3.ColumnType(statement, i) != SQLite3.ColType.Null)
                                {
                                    row.SetCustomField(name, SQLite3.ColumnString(statement, i));
                                }
                            }
                            result.Add(row);
                        }
                    }
                    finally
                    {
                        // Finalizing in finally releases the prepared statement even when binding
                        // or stepping throws.
                        SQLite3.Finalize(statement);
                    }
                });

                foreach (var r in result)
                {
                    var res = new Dictionary<string, string>();
                    // The cast cannot fail, because the loop above adds only CustomTable objects.
                    var customFields = ((CustomTable)r).CustomFields;
                    foreach (var cf in customFields.Keys)
                    {
                        // A column whose value was null is absent from CustomFields, because
                        // nulls are skipped; such columns are missing from the row's dictionary
                        // rather than empty.
                        string value = string.Empty;
                        customFields.TryGetValue(cf, out value);

                        res.Add(cf, value);
                    }

                    results.Add(res);
                }
            }
            catch (Exception ex)
            {
                var ex1 = new Dictionary<string, string>();
                ex1.Add("ERROR ", ex.ToString());
                results.Add(ex1);
            }

            return results;
        }
    }

    /// <summary>
    /// Holds one row's values as text keyed by column name. CustomFields exposes the same
    /// dictionary, not a copy, so changes made through it are seen by GetCustomField.
    /// </summary>
    public class CustomTable
    {
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();

        public Dictionary<string,string> CustomFields { get { return _properties; } }

        public void SetCustomField(string key, string value)
        {
            _properties[key] = value;
        }

        /// <summary>
        /// Returns null for an unknown key instead of throwing.
        /// </summary>
        public string GetCustomField(string key)
        {
            if (_properties.ContainsKey(key))
            {
                return _properties[key];
            }

            return null;
        }
    }

    /// <summary>
    /// Presents a single named CustomTable field as a readable and writable string property with no
    /// attributes attached.
    /// </summary>
    public class CustomTablePropertyInfo : PropertyInfo
    {
        private readonly string _name;

        public CustomTablePropertyInfo(string name)
        {
            _name = name;
        }
                

        public override object[] GetCustomAttributes(bool inherit)
        {
            return new Attribute[] {};
        }

        public override object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return new Attribute[] { };
        }

        public override IList<CustomAttributeData> GetCustomAttributesData()
        {
            return new List<CustomAttributeData>();
        }

        public override bool IsDefined(Type attributeType, bool inherit)
        {
            return false;
        }

        public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, System.Globalization.CultureInfo culture)
        {
            // The target must be a CustomTable; any other object makes this cast throw
            // InvalidCastException.
            var dbr = (CustomTable)obj;
            return dbr.GetCustomField(_name);
        }

        public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, System.Globalization.CultureInfo culture)
        {
            // A null value leaves the existing field untouched. Other values are stored as their
            // ToString text, so setting 42 stores "42".
            if (value != null)
            {
                var dbr = (CustomTable)obj;
                dbr.SetCustomField(_name, value.ToString());
            }
        }

        public override MethodInfo[] GetAccessors(bool nonPublic)
        {
            throw new NotImplementedException();
        }

        public override MethodInfo GetGetMethod(bool nonPublic)
        {
            throw new NotImplementedException();
        }

        public override MethodInfo GetSetMethod(bool nonPublic)
        {
            throw new NotImplementedException();
        }

        public override ParameterInfo[] GetIndexParameters()
        {
            throw new NotImplementedException();
        }

        public override string Name
        {
            get { return _name; }
        }

        public override Type DeclaringType
        {
            get { throw new NotImplementedException(); }
        }

        public override Type ReflectedType
        {
            get { throw new NotImplementedException(); }
        }

        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        public override PropertyAttributes Attributes
        {
            get { throw new NotImplementedException(); }
        }

        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanWrite
        {
            get { return true; }
        }
    }
}
