namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Member names are lowercase because survey scripts call them directly; renaming would break
    /// existing scripts.
    /// </summary>
    public interface ISet
    {
        bool inc(string mem);
        SurveyArrayList members();
        int size();
        ISet union(ISet set);
        ISet isect(ISet set);
        ISet diff(ISet set);
        /// <summary>
        /// params lets a script pass any number of members; any, none and all test the given
        /// members against this set.
        /// </summary>
        bool any(params string[] mems);
        bool none(params string[] mems);
        bool all(params string[] mems);

        /// <summary>
        /// Indexer with the same meaning as item, for script syntax that cannot use indexers.
        /// </summary>
        object this[string member] { get; }

        object item(string member);
    }
}
