/*
 * FAB animation states: NeverToggled, Ready, Showing and Hiding.
 */
namespace com.lormenia.selfcompapp.ui
{
    public enum FABAnimationState
    {
        NeverToggled,
        Ready,
        Showing,
        Hiding
    }
}
