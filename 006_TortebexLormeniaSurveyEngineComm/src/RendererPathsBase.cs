/*
 * Builds the renderer's set of URLs from one abstract ResolvePath. The client utility and images
 * roots come straight from ResolvePath; every other path appends a segment to one of them, so
 * BehaviorsImages is ResolvePath("/cf_clientutil/") followed by "wix/images/". Because the chained
 * properties are virtual, overriding DefaultClientUtil also moves the scripts, web images,
 * behavior and wi paths. Wix and Skins are empty unless a subclass overrides them.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public abstract class RendererPathsBase : IRendererPaths
    {
        /// <summary>
        /// Subclasses decide how a site-relative path such as "/images/" turns into a full URL.
        /// </summary>
        protected abstract string ResolvePath(string path);

        public virtual string DefaultClientUtil
        {
            get { return ResolvePath("/cf_clientutil/"); }
        }

        public virtual string DefaultScriptsWeb
        {
            get { return DefaultClientUtil + "scripts/"; }
        }

        public virtual string DefaultImagesWeb
        {
            get { return DefaultClientUtil + "images/"; }
        }

        public virtual string Behaviors
        {
            get { return DefaultClientUtil + "wix/"; }
        }

        public virtual string WiBehaviors
        {
            get { return DefaultClientUtil + "wi/"; }
        }

        public virtual string BehaviorsImages
        {
            get { return Behaviors + "images/"; }
        }

        public virtual string Images
        {
            get { return ResolvePath("/images/"); }
        }

        public virtual string ImagesBars
        {
            get { return Images + "bars/"; }
        }

        public virtual string ImagesLogo
        {
            get { return Images + "logo/"; }
        }

        public virtual string ImagesWi
        {
            get { return Images + "wi/"; }
        }

        public virtual string Wix
        {
            get { return string.Empty; }
        }

        public virtual string Skins
        {
            get { return string.Empty; }
        }
    }
}
