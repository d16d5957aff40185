/*
 * Base for list tiles; ViewHolderType picks which holder the adapter creates and binds.
 */
namespace com.lormenia.selfcompapp.tiles
{
    public abstract class BaseTile
    {
        public abstract ViewHolderType ViewHolderType { get; }
    }
}
