/*
 * Adds a fragment with an Animate transition, or removes one.
 */
namespace com.lormenia.selfcompapp.fragments
{
    public interface IFragmentHandler
    {
        void AddFragment(BaseFragment fragment, Animate direction);
        void RemoveFragment(BaseFragment fragment);
    }
}
