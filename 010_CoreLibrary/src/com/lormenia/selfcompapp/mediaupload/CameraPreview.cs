/*
 * Hosts the camera preview on a SurfaceView and sizes that view to the capture resolution's aspect
 * ratio. The view registers itself as its own holder callback, so the surface lifecycle drives the
 * shared VideoCamera. Creating the surface starts the preview on the holder, and a change stops
 * and restarts it and then asks for auto focus. UpdatePreview has the camera pick a preview size,
 * then stretches this view across the screen's short side and centres it with equal margins. The
 * context must be an Activity, because it is cast to one to read display metrics.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.Runtime;
using Android.Util;
using Android.Views;
using CoreLibrary.App.Logging;
using Java.IO;
using System;
using Math = System.Math;

namespace com.lormenia.selfcompapp.mediaupload
{
    public class CameraPreview : SurfaceView, ISurfaceHolderCallback
    {
        private VideoCamera _vidCam;
        private Activity _activity;
        public CameraPreview(Context context, VideoCamera vidCam) : base(context)
        {
            _vidCam = vidCam;
            Holder.AddCallback(this);
            _activity = (Activity)context;
        }

        public void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height)
        {
            // A change that has no surface leaves nothing to draw the preview on.
            if (holder.Surface == null) return;
            try
            {
                // Stopping can fail when no preview is running yet. The failure is only logged, so
                // the restart below still runs.
                _vidCam.StopPreview();
            }
            catch (Exception e)
            {
                ConsoleLogger.Error(this, "Error stopping camera preview.", e);
            }

            try
            {
                _vidCam.StartPreview(holder);
                _vidCam.TriggerAutoFocus();
            }
            catch (Exception e)
            {
                ConsoleLogger.Error(this, "Error starting camera preview.", e);
            }
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            try
            {
                // Only IOException is caught here, so any other exception thrown while starting
                // escapes the callback.
                _vidCam.StartPreview(holder);
            }
            catch (IOException e)
            {
                ConsoleLogger.Error(this, "Error setting camera preview.", e);
            }
        }

        public void UpdatePreview()
        {
            _vidCam.SetOptimalPreviewSize();

            var metrics = new DisplayMetrics();
            _activity.WindowManager.DefaultDisplay.GetMetrics(metrics);
            var realScreenWidth = (int)metrics.WidthPixels;
            var realScreenHeight = (int)metrics.HeightPixels;

            var size = _vidCam.GetCurrentResolution();

            var layoutParams = LayoutParameters;
            var marginLayoutParams = (ViewGroup.MarginLayoutParams)layoutParams;
            if (realScreenWidth < realScreenHeight)
            {
                // Portrait case. Example: a 640x480 capture on a 1080x1920 screen gives
                // 640/480*1080 = 1440 for the height, so the margin is (1920-1440)/2 = 240 at top
                // and bottom.
                var newHeight = (int)((float)size.Width / size.Height * realScreenWidth);
                layoutParams.Width = realScreenWidth;
                layoutParams.Height = newHeight;
                // Math.Abs keeps the margin non-negative even when the scaled side is longer than
                // the screen.
                var margin = Math.Abs(realScreenHeight - newHeight) / 2;
                marginLayoutParams.SetMargins(0, margin, 0, margin);
            }
            else
            {
                // Landscape case, the same maths on the other axis. Example: 640x480 on 1920x1080
                // gives a width of 1440 and margins of 240 on the left and right.
                var newWidth = (int)((float)size.Width / size.Height * realScreenHeight);
                layoutParams.Height = realScreenHeight;
                layoutParams.Width = newWidth;
                var margin = Math.Abs(realScreenWidth - newWidth) / 2;
                marginLayoutParams.SetMargins(margin, 0, margin, 0);
            }
            LayoutParameters = layoutParams;
            
            // The size and margins only take effect once a new layout pass runs.
            RequestLayout();
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
            holder.RemoveCallback(this);
        }
    }
}
