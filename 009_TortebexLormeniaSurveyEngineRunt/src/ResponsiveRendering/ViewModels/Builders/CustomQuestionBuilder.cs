/*
 * Turns a custom node definition into a CustomQuestion. The script and style links are looked up
 * by node id and company folder through the service locator, and the node's settings and rendering
 * flag are copied across.
 */
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
  public static class CustomQuestionBuilder
  {
    public static CustomQuestion Build(CustomNodeTypeData customNode)
    {
      // The provider is resolved and queried on every call. Its entry point becomes the runtime
      // script, and its script and style lists are copied into arrays in the order the provider
      // returns them.
      var runtimeLinks = ServiceLocator.Locator
        .GetService<ICustomQuestionRuntimeLinksProvider>()
        .GetRuntimeLinks(customNode.Id, customNode.CrypticCompanyFolder);

      return new CustomQuestion
      {
        Id = customNode.Id,
        SettingsJson = customNode.SettingsJson,
        DisableDefaultRendering = customNode.DisableDefaultRendering,
        RuntimeScriptLink = runtimeLinks.EntryPoint,
        DependencyScriptLinks = runtimeLinks.Scripts.ToArray(),
        DependencyStyleLinks = runtimeLinks.Styles.ToArray(),
      };
    }
  }
}
