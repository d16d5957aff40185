/*
 * Survey status values, implicitly Production 0, Closed 1 and NotYetStarted 2.
 */
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.ProjectManagement
{
    public enum SurveyStatusType
    {
        Production,

        Closed,

        NotYetStarted
    }
}
