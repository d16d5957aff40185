/*
 * Implements ISurveyRouterService with members that each throw NotImplementedException, so
 * quota-change events and router lookups cannot pass through it.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using System.Collections.Generic;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummySurveyRouterService : ISurveyRouterService
    {
        /// <summary>
        /// Both RaiseEvent overloads throw, including the one with disabled flags, so counter and
        /// limit changes are not forwarded anywhere.
        /// </summary>
        public void RaiseEvent(string projectId, int oldCounter, int oldLimit, int newCounter, int newLimit, int quotaId, int cellId)
        {
            throw new System.NotImplementedException();
        }

        public string GetAvailableSurvey(string projectId, string userName, string[] projectsListToIncludeOrExclude, bool include, Dictionary<string, string> variablesAndValues)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Throws rather than returning null, even for a survey that is registered in no router.
        /// </summary>
        public int? GetRouterIdSurveyRegisteredIn(string currentProjectId)
        {
            throw new System.NotImplementedException();
        }

        public string GetRouterNameByProjectId(string projectId)
        {
            throw new System.NotImplementedException();
        }

        public void RaiseEvent(string projectId, int oldCounter, int oldLimit, bool oldDisabled, int newCounter, int newLimit, bool newDisabled, int quotaId, int cellId)
        {
            throw new System.NotImplementedException();
        }
    }
}
