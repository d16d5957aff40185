/*
 * Defines a script-facing set with a membership test, a member array, a size, and union, isect and
 * diff against another IJavascriptSet. It also has any, none and all tests over object arrays and
 * access to the underlying ISet.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IJavascriptSet
    {
        bool inc(string mem);
        object[] members();
        int size();
        IJavascriptSet union(IJavascriptSet set);
        IJavascriptSet isect(IJavascriptSet set);
        IJavascriptSet diff(IJavascriptSet set);
        bool any(object[] mems);
        bool none(object[] mems);
        bool all(object[] mems);
        object item(string member);
        ISet Set { get; }
    }
}
