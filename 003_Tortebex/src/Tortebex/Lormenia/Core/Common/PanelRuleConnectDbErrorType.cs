/*
 * Outcomes of checking a panel rule database connection, with explicit values 0 to 10.
 */
using System;
using Tortebex.Framework.Common;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Core.Common
{
    /// <summary>
    ///  Panel Member Rule connect database - error types.
    /// </summary>
    [CLSCompliant(true)]
    public enum PanelRuleConnectDbErrorType
    {
        Unknown = 0,
        InvalidConnectionInfo = 1,
        ProviderNotRegistered = 2,
        OleDbConnectFailed = 3,
        SqlServerDoesNotExist = 4,
        LoginFailed = 5,
        DatabaseDoesNotExist = 6,
        TableDoesNotExist = 7,
        TimeoutExpired = 8,
        InvalidQueryString = 9,
        /// <summary>
        /// This member, not 0, marks valid connection info. Zero is Unknown, so a default value
        /// does not mean the check passed.
        /// </summary>
        ConnectionInfoIsValid = 10
    }
}
