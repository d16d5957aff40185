namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Member names are lowercase because survey scripts call them directly; renaming would break
    /// existing scripts.
    /// Set of string members used by scripts. union, isect and diff leave both operands unchanged
    /// and return a new set. diff keeps members of this set that are absent from rhs, for example
    /// {1,2,3} diff {2} gives {1,3}. any, none and all take string members, and none is the
    /// negation of any. members and valueOf return the same content, so both script calls see
    /// identical results.
    /// </summary>
    public interface ISet
    {
        /// <summary>
        ///  Check if the Set contains the member
        /// </summary>
        /// <param name="mem">category constant</param>
        /// <returns>true if the set includes the object, else false</returns>
        bool inc(string mem);
        /// <summary>
        ///  get the categoricals that comprise the Set as an iteratable array list
        /// </summary>
        /// <returns>iteratable array</returns>
        SurveyArrayList members();
        int size();
        /// <summary>
        ///    Create a new set. The categorical resulting from the union of  Set(A) and set (B)
        /// </summary>
        /// <param name="set">right-hand side set object</param>
        /// <returns>new set</returns>
        ISet union(ISet set);
        /// <summary>
        ///     Create a new set. The categoricals resulting from the intersection of Set(A) and set (B)
        /// </summary>
        /// <param name="set">right-hand side set object</param>
        /// <returns>new set</returns>
        ISet isect(ISet set);
        /// <summary>
        ///    Create a new set. The categoricals resulting from the relative complement of Set(A) and set (B)
        /// </summary>
        /// <param name="set">right-hand side set object</param>
        /// <returns>new set</returns>
        ISet diff(ISet set);
        /// <summary>
        /// params lets a script pass any number of members; any, none and all test the given
        /// members against this set.
        ///     any: true if any of the member(s) referenced were found in Set, else false;
        ///     none: true if none of the member(s) referenced were found in Set, else false;
        ///     all: true if all of the member(s) referenced were found in Set, else false.
        /// </summary>
        /// <param name="mems">a list of members to check</param>
        bool any(params string[] mems);
        bool none(params string[] mems);
        bool all(params string[] mems);

        /// <summary>
        /// Indexer with the same meaning as item, for script syntax that cannot use indexers.
        /// </summary>
        object this[string member] { get; }

        object item(string member);

        /// <summary>
        ///   Alternative function that mirros the member() call. Needed for the javascript engine 
        /// </summary>
        /// <returns>array of all categoricals in set</returns>
        SurveyArrayList valueOf();
    }
}
