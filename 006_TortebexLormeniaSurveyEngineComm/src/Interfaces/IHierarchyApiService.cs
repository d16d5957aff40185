/*
 * Builds a SurveyHierarchyResponse for a key and language, with the input table id passed as a
 * string and an option to include the structure up to the root.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Lormenia.Extensibility.Sdk.SurveyEngine;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IHierarchyApiService
  {
    SurveyHierarchyResponse GetHierarchyResponse(string key, int languageId, string inputTableId, bool includeUpToRootStructure, HierarchyQuestion hierarchyQuestion);
  }
}
