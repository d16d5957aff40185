/*
 * Holds the SQL server name for a survey, set only through the constructor; the parameterless
 * constructor leaves SqlServer null.
 */
#region Using Directives
using global::System;

#endregion

namespace Tortebex.Lormenia.SurveyEngine.Common;

#region SurveyConfig class definition

public class SurveyConfig
{

    #region State variables

    private string sqlServer = null;
    #endregion

    #region Constructors and Finalizers

    public SurveyConfig()
    {
    }

    public SurveyConfig(string sqlServer)
    {
        this.sqlServer = sqlServer;
    }
    #endregion

    #region Properties

    public string SqlServer
    {
        get { return sqlServer; }
    }
    #endregion
}
#endregion
