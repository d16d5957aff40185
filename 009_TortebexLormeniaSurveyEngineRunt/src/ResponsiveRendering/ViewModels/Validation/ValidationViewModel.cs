/*
 * A single client validation rule: its type, its localized message and whether it also applies on
 * backward navigation. In JSON the message appears as resolved text rather than as the resource
 * object.
 */
using Newtonsoft.Json;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation
{
  public class ValidationViewModel
  {
    public ValidationType Type { get; }

    /// <summary>
    /// The resource object is excluded from JSON; clients receive the rendered text through Message
    /// instead.
    /// </summary>
    [JsonIgnore]
    public ResourceMessage ResourceMessage { get; }

    /// <summary>
    /// This is null when the rule has no resource message, as with geolocation.
    /// </summary>
    public string Message => ResourceMessage?.ToString();

    public bool ValidateOnBackwardNavigation { get; }

    public ValidationViewModel(ValidationType type, ResourceMessage resourceMessage, bool validateOnBackwardNavigation = false)
    {
      Type = type;
      ResourceMessage = resourceMessage;
      ValidateOnBackwardNavigation = validateOnBackwardNavigation;
    }
  }
}
