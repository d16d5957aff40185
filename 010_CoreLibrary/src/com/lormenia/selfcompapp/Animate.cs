/*
 * Transition choices: none, slide in from right or left, and fade in.
 */
namespace com.lormenia.selfcompapp
{
    public enum Animate
    {
        None,
        RightSlideIn,
        LeftSlideIn,
        FadeIn
    }
}
