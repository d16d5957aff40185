/*
 * Meets the hierarchy service interface without any lookup: every call returns a new, empty
 * SurveyHierarchyResponse, whatever its arguments.
 */
using Lormenia.Extensibility.Sdk.SurveyEngine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyHierarchyApiService : IHierarchyApiService
    {
        public SurveyHierarchyResponse GetHierarchyResponse(string key, int languageId, string inputTableId, bool includeUpToRootStructure, HierarchyQuestion hierarchyQuestion)
        {
            return new SurveyHierarchyResponse();
        }
    }
}
