/*
 * Supplies read-only path strings for rendering, such as default images and scripts, behaviors,
 * image subfolders, Wix and skins.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IRendererPaths
    {
        string DefaultImagesWeb { get; }
        string DefaultScriptsWeb { get; }
        string DefaultClientUtil { get; }
        string Behaviors { get; }
        string WiBehaviors { get; }
        string BehaviorsImages { get; }
        string Images { get; }
        string ImagesBars { get; }
        string ImagesLogo { get; }
        string ImagesWi { get; }
        string Wix { get; }
        string Skins { get; }
    }
}
