/*
 * Connection-state holder whose LostConnection flag always reads false and whose two Reset
 * overloads take no action; the event-args class carries a loss flag, a server name and the last
 * check time.
 */
using System;
using System.Data.SqlClient;

namespace Tortebex.Lormenia.Core.Common
{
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
