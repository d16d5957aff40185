namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	/// <summary>
	/// Set of string members used by scripts. union, isect and diff leave both operands unchanged
	/// and return a new set. diff keeps members of this set that are absent from rhs, for example
	/// {1,2,3} diff {2} gives {1,3}. any, none and all take string members, and none is the
	/// negation of any. members and valueOf return the same content, so both script calls see
	/// identical results.
	/// </summary>
	public interface ISet
	{
		/// <summary>
		///     Check for the existence of any number of member(s) in the Set
		/// </summary>
		/// <param name="mems">a list of members to check</param>
		/// <returns>true if any of the member(s) referenced were found in Set, else false</returns>
		bool any(params string[] mems);
		/// <summary>
		///     Check for the non-existence of any number of member(s) in the Set
		/// </summary>
		/// <param name="mems">a list of members to check</param>
		/// <returns>true if none of the member(s) referenced were found in Set, else false</returns>
		bool none(params string[] mems);
		/// <summary>
		///     Check for the existence of all of the member(s) in the Set
		/// </summary>
		/// <param name="mems">a list of members to check</param>
		/// <returns>true if all of the member(s) referenced were found in Set, else false</returns>
		bool all(params string[] mems);

		/// <summary>
		///    Create a new set. The categorical resulting from the union of  Set(A) and set (B)
		/// </summary>
		/// <param name="rhs">right-hand side set object</param>
		/// <returns>new set</returns>
		ISet union(ISet rhs);
		/// <summary>
		///     Create a new set. The categoricals resulting from the intersection of Set(A) and set (B)
		/// </summary>
		/// <param name="rhs">right-hand side set object</param>
		/// <returns>new set</returns>
		ISet isect(ISet rhs);
		/// <summary>
		///    Create a new set. The categoricals resulting from the relative complement of Set(A) and set (B)
		/// </summary>
		/// <param name="rhs">right-hand side set object</param>
		/// <returns>new set</returns>
		ISet diff(ISet rhs);
		/// <summary>
		///  Check if the Set contains the member
		/// </summary>
		/// <param name="member">category constant</param>
		/// <returns>true if the set includes the object, else false</returns>
		bool inc(string member);

		/// <summary>
		///  get the categoricals that comprise the Set as an iteratable array list
		/// </summary>
		/// <returns>iteratable array</returns>
		SurveyArrayList members();
		/// <summary>
		///   Alternative function that mirros the member() call. Needed for the javascript engine 
		/// </summary>
		/// <returns>array of all categoricals in set</returns>
		SurveyArrayList valueOf();
    }
}
