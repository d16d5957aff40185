/*
 * Barcode scanner activity that returns the first code read repeatedly near the frame center.
 * OnCreate builds a detector for a fixed set of formats and sizes a CameraSource from the screen
 * and the camera's preview sizes. It then registers itself as both surface callback and detection
 * processor, and SurfaceCreated starts the camera. ReceiveDetections counts sightings per raw
 * value and finishes with Result.Ok; the close button finishes with Result.Canceled. OnPause and
 * OnResume detach and reattach the surface callback, so the camera stays stopped while paused.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Gms.Vision;
using Android.Gms.Vision.Barcodes;
using Android.Hardware;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Util;
using com.lormenia.selfcompapp.mediaupload;
using android = Android;
using R = com.lormenia.selfcompapp;

namespace com.lormenia.selfcompapp.activities
{
    [Activity(Label = "com.lormenia.selfcompapp.activities.BarcodeScannerActivity")]
    public class BarcodeScannerActivity : global::Android.App.Activity, ISurfaceHolderCallback, Detector.IProcessor, global::Android.Views.View.IOnClickListener
    {
        SurfaceView _surfaceView;
        BarcodeDetector _barcodeDetector;
        CameraSource _cameraSource;
        ImageButton _closeButton;
        /// <summary>
        /// Set by OnPause only when a camera source exists. OnResume uses it to reattach the
        /// surface callback once.
        /// </summary>
        Boolean _hasPaused;
        /// <summary>
        /// Counts sightings per raw barcode value across frames. Entries are never removed, so
        /// counts persist for the activity's lifetime.
        /// </summary>
        Dictionary<string, int> _codeDictionary;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.fragment_barcodereader);
            _codeDictionary = new Dictionary<string, int>();
            _hasPaused = false;

            // Find resources
            _surfaceView = FindViewById<SurfaceView>(Resource.Id.activity_fragment_barcodereader_surface_view);
            _closeButton = FindViewById<ImageButton>(Resource.Id.fragment_barcodereader_close_btn);
            _closeButton.SetOnClickListener(this);

            // Setup surface callback
            _barcodeDetector = new BarcodeDetector.Builder(this).SetBarcodeFormats(BarcodeFormat.Code128 | BarcodeFormat.Code39 | BarcodeFormat.Code93 | BarcodeFormat.Codabar | BarcodeFormat.DataMatrix | BarcodeFormat.Ean13 | BarcodeFormat.Ean8 | BarcodeFormat.Itf | BarcodeFormat.QrCode | BarcodeFormat.UpcA | BarcodeFormat.UpcE | BarcodeFormat.Pdf417).Build();
            try
            {
                // The camera is opened only to read its supported preview sizes. It is released
                // before the CameraSource is built, because a device camera is held by one open
                // client at a time.
                var camera = Camera.Open();
                var metrics = new DisplayMetrics();
                WindowManager.DefaultDisplay.GetMetrics(metrics);
                var sizeArray = camera.GetParameters().SupportedPreviewSizes;
                // Picks a preview size from the supported list using the display's pixel width and
                // height.
                Camera.Size size = VideoCamera.CalculateOptimalCameraSize(metrics.WidthPixels, metrics.HeightPixels, sizeArray);
                camera.Release();
                camera.Dispose();
                _cameraSource = new CameraSource.Builder(this, _barcodeDetector)
                    .SetRequestedPreviewSize(size.Width, size.Height)
                    .SetAutoFocusEnabled(true)
                    .Build();
                

                // Registered only when setup succeeds. On failure no callback exists,
                // _cameraSource stays null, and the null checks in OnPause and OnDestroy skip
                // teardown.
                _surfaceView.Holder.AddCallback(this);
                _barcodeDetector.SetProcessor(this);
            }
            catch (Java.Lang.RuntimeException ex)
            {
                // Could not start camera. Show alert to user
                CoreLibrary.App.Logging.EventLogger.AppError("Could not start camera for barcode scanner", ex);
                // Closing the alert finishes the activity without calling SetResult, so the
                // default canceled result is returned.
                utils.AndroidUtils.ShowAlert(this, "Failed to capture", (sender, e) => { Finish(); });
            }
        }

        #region TakePictureCallback
        public void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Android.Graphics.Format format, int width, int height)
        {
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            try
            {
                // Runs whenever the surface is created, including a new surface after OnResume has
                // reattached the callback.
                _cameraSource.Start(_surfaceView.Holder);
            }
            catch (System.Exception ex) when (ex is System.InvalidOperationException || ex is Java.IO.IOException || ex is Java.Lang.SecurityException)
            {
                // Could not start camera. show alert
                CoreLibrary.App.Logging.EventLogger.AppError("Could not start camera for barcode scanner", ex);
                utils.AndroidUtils.ShowAlert(this, "Failed to capture", (sender, e) => { Finish(); });
            }
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
        }

        public void ReceiveDetections(Detector.Detections detections)
        {
            // A code must already have 3 counted sightings when it is seen again, so it finishes
            // on its fourth accepted sighting: counts go 0 to 1, 1 to 2, 2 to 3, and then 3
            // triggers.
            const int CRITERIA_CATCH_COUNT = 3;
            // Distance is in frame pixels from the frame center. In a 1280x720 frame, a box
            // centered at (740,460) is about 141 away and counted; one at (760,460) is about 156
            // away and skipped.
            const double MAX_DIST_FROM_CENTER = 150;

            SparseArray items = detections.DetectedItems;
            Frame.Metadata meta = detections.FrameMetadata;
            for (int i = 0; i < items.Size(); i++)
            {
                Java.Lang.Object obj = items.ValueAt(i);
                if (obj is Barcode)
                {
                    Barcode barcode = (Barcode)obj;
                    int xDistFromCenter = System.Math.Abs((meta.Width / 2) - barcode.BoundingBox.CenterX());
                    int yDistFromCenter = System.Math.Abs((meta.Height / 2) - barcode.BoundingBox.CenterY());
                    double distFromCenter = System.Math.Sqrt((xDistFromCenter * xDistFromCenter) + (yDistFromCenter * yDistFromCenter));
                    if (distFromCenter > MAX_DIST_FROM_CENTER) continue;

                    string code = barcode.RawValue;
                    // Several barcodes in one frame are counted independently, and the first to
                    // reach the threshold wins.
                    if (!_codeDictionary.ContainsKey(code))
                    {
                        _codeDictionary[code] = 0;
                    }
                    var count = _codeDictionary[code];
                    if (count >= CRITERIA_CATCH_COUNT)
                    {
                        // Detaching the processor stops later frames from being processed here
                        // once a result is chosen.
                        _barcodeDetector.SetProcessor(null);
                        FinishSuccessfulCapture(code);
                        return;
                    }
                    count += 1;
                    _codeDictionary[code] = count;
                }
            }
        }
        #endregion

        #region Event handler
        public void OnClick(View v)
        {
            FinishNoCapture();
        }
        #endregion

        #region Resuming

        void FinishNoCapture()
        {
            // Returns the activity's own launching intent unchanged, with Result.Canceled.
            var intent = Intent;
            SetResult(Result.Canceled, intent);
            Finish();
        }

        void FinishSuccessfulCapture(string capturedValue)
        {
            var resultBundle = new Bundle();
            // The decoded text is stored under the Result key in the returned intent's extras.
            resultBundle.PutString("Result", capturedValue);

            var intent = Intent;
            intent.PutExtras(resultBundle);

            SetResult(Result.Ok, intent);
            Finish();
        }
        #endregion

        public void Release()
        {
            
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (_hasPaused)
            {
                _surfaceView.Holder.AddCallback(this);
                _hasPaused = false;
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            if (_cameraSource != null)
            {
                _cameraSource.Stop();
                _surfaceView.Holder.RemoveCallback(this);
                _hasPaused = true;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_cameraSource != null)
            {
                _cameraSource.Stop();
                // Release frees the camera source permanently, unlike the Stop in OnPause, which
                // allows a later restart.
                _cameraSource.Release();
                _surfaceView.Holder.RemoveCallback(this);
            }
        }
    }
}
