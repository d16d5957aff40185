namespace Tortebex.Framework.Node
{
    /// <summary>
    /// A short urn is a LormeniaUrn without its leading "urn:lormenia:", for example
    /// "projects:p123" for "urn:lormenia:projects:p123".
    /// </summary>
    public static class ShortUrnFactory
    {
        private const string UrnHead = "urn:lormenia:";

        public static string GetPrefix(string resourceCollectionName)
        {
            return resourceCollectionName + ":";
        }

        public static LormeniaUrn Parse(string shortUrn)
        {
            return LormeniaUrn.CreateFromUrn(UrnHead + shortUrn);
        }
    }
}
