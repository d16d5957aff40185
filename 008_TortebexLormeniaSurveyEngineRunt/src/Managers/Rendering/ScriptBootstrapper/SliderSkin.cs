/*
 * Maps a slider skin style to its YUI3 skin name and CSS class. It then builds the thumb image URL
 * from that name, the YUI3 path, the given version and the slider's orientation.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper
{
    public class SliderSkin 
    {
        public SliderSkin(SliderSkinStyle skinStyle, bool isVertical, string YUI3Version)
        {
            switch (skinStyle)
            {
                case SliderSkinStyle.Sam:
                    Name = "sam";
                    ClassName = "yui3-skin-sam";
                    break;
                case SliderSkinStyle.SamDark:
                    Name = "sam-dark";
                    ClassName = "yui3-skin-sam-dark";
                    break;
                case SliderSkinStyle.Capsule:
                    Name = "capsule";
                    ClassName = "yui3-skin-capsule";
                    break;
                case SliderSkinStyle.CapsuleDark:
                    Name = "capsule-dark";
                    ClassName = "yui3-skin-capsule-dark";
                    break;
                case SliderSkinStyle.Round:
                    Name = "round";
                    ClassName = "yui3-skin-round";
                    break;
                case SliderSkinStyle.RoundDark:
                    Name = "round-dark";
                    ClassName = "yui3-skin-round-dark";
                    break;
                case SliderSkinStyle.AudioLight:
                    Name = "audio-light";
                    ClassName = "yui3-skin-audio-light";
                    break;
                case SliderSkinStyle.Audio:
                    Name = "audio";
                    ClassName = "yui3-skin-audio";
                    break;
            }
            // Name must be set by the switch before this line, because the path is built from it.
            // A style with no case leaves Name and ClassName null, which makes this path segment
            // empty.
            var skinBaseUrl = Framework.UI.UIConstants.YUI3Path + "/" + YUI3Version + "/build/slider-base/assets/skins/" + Name + "/";
            // For example, Capsule, vertical and version V give YUI3Path +
            // "/V/build/slider-base/assets/skins/capsule/thumb-y.png"; horizontal sliders use
            // thumb-x.png instead.
            ThumbUrl = skinBaseUrl + (isVertical ? "thumb-y.png" : "thumb-x.png");
        }

        public string Name { get; set; }
        public string ClassName { get; set; }
        public string ThumbUrl { get; set; }
    }
}
