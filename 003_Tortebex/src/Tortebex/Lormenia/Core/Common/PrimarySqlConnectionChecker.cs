using System;
using System.Data.SqlClient;
using Tortebex.Framework.Common.Observer;

namespace Tortebex.Lormenia.Core.Common
{
    public delegate void PDIStateChangedEventHandler(object sender, PDIStateChangedEventArgs eventArgs);

    public static class PrimarySqlConnectionChecker
    {
        public static PDIStateChangedEventHandler PDIStateChanged;

        public static bool LostConnection => false;
	    
        public static void Reset()
        {
        }

        public static void Reset(SqlException e)
        {
        }
    }

    public class PDIStateChangedEventArgs : EventArgs
    {
        public bool LostConnection { get; set; }
        public string ServerName { get; set; }
        public DateTime LastChecked { get; set; }
    }
}
