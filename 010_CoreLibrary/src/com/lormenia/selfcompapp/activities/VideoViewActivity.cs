using Android.App;
using Android.OS;
using Android.Widget;

namespace com.lormenia.selfcompapp.activities
{
    /// <summary>
    /// Plays the video or audio file in the "path" extra and closes when it ends.
    /// </summary>
    [Activity(Label = "com.lormenia.selfcompapp.activities.VideoViewActivity")]
    public class VideoViewActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var videoView = new VideoView(this);
            SetContentView(videoView);
            videoView.Completion += (sender, e) => Finish();
            videoView.SetVideoPath(Intent.GetStringExtra("path"));
            videoView.Start();
        }
    }
}
