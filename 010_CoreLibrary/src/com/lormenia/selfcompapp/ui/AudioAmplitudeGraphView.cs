/*
 * Draws a scrolling graph of recent audio levels as a grid of dot tiles over a green-to-blue
 * gradient, with a line marking the recommended volume. Init sizes the grid from the dot bitmap
 * and the screen width, and _ampList keeps one decibel value per column, oldest first.
 * UpdateAmpList shifts in each new value and requests a redraw. OnDraw then fits the view to whole
 * columns, paints the gradient and dots everywhere, blacks out each column above its level and
 * draws the divider line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using CoreLibrary.Utils;

namespace com.lormenia.selfcompapp.ui
{
    [Register("com.lormenia.selfcompapp.ui.AudioAmplitudeGraphView")]
    public class AudioAmplitudeGraphView : View
    {
        private static readonly Color TopColor = Color.Rgb(72, 212, 38);
        private static readonly Color BottomColor = Color.Rgb(169, 218, 232);
        private static readonly Color DividerRecommendedVolumeColor = Color.Rgb(23, 171, 87);
        private static readonly Color BackgroundColor = Color.Black;

        /// <summary>
        /// A reading of this many decibels lights exactly RowsBelowRecommendedDivider rows,
        /// reaching the divider; TotalRows is the rows below plus the rows above it.
        /// </summary>
        private const float BaseDecibelLevel = 60;
        private const float RowsBelowRecommendedDivider = 10;
        private const float RowsAboveRecommendedDivider = 14;

        private const float TotalRows = 24;
        private const int DividerRecommendedHeight = 1;

        private Paint _gradientPaint;
        private Paint _tiledCirclesPaint;
        private Paint _backgroundPaint;
        private Paint _dividerRecommendedVolumePaint;

        private int _columnWidth;
        private int _rowHeight;
        private float _dividerRecommendedHeightPixels;

        private List<float> _ampList;
        private int _columnCount;

        public AudioAmplitudeGraphView(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            Init();
        }

        private void Init()
        {
            var width = Context.Resources.DisplayMetrics.WidthPixels;

            var circleBitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.audiodot);
            _columnWidth = circleBitmap.Width;
            _rowHeight = circleBitmap.Height;
            
            // The column count comes from the full screen width, not the view width. A 1080 px
            // screen over a 48 px dot gives floor(22.5) = 22 columns.
            _columnCount = (int) Math.Floor((double) Context.Resources.DisplayMetrics.WidthPixels / _columnWidth);

            _dividerRecommendedHeightPixels = DpToPixel(Context, DividerRecommendedHeight);

            _ampList = new List<float>();
            // Must come after the column count is set, since ClearGraph fills one zero per column.
            ClearGraph();

            var tiledCirclesShader = new BitmapShader(circleBitmap, Shader.TileMode.Repeat,
                Shader.TileMode.Repeat);
            _tiledCirclesPaint = new Paint();
            _tiledCirclesPaint.SetShader(tiledCirclesShader);
            _backgroundPaint = new Paint {Color = BackgroundColor};

            _dividerRecommendedVolumePaint = new Paint {Color = DividerRecommendedVolumeColor};
        }

        public void ClearGraph()
        {
            _ampList = Enumerable.Repeat(0F, _columnCount).ToList();
        }

        public void UpdateAmpList(float newAmpDecibels)
        {
            // Drops the oldest value and appends the newest, so the list length stays equal to the
            // column count; this needs at least one column, because GetRange(1, -1) on an empty
            // list throws.
            var tmp = _ampList.GetRange(1, (_ampList.Count - 1));
            tmp.Add(newAmpDecibels);

            _ampList = tmp;
            // PostInvalidate, unlike Invalidate, lets new readings arrive from a thread other than
            // the UI thread.
            PostInvalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            SetMarginsToFitGraph();
            DrawGridOfAudioDots(canvas);
            DrawRectanglesMarkingAudioVolumes(canvas);

            canvas.DrawRect(new RectF(0, _rowHeight * RowsAboveRecommendedDivider, Width,
                _rowHeight * RowsAboveRecommendedDivider + _dividerRecommendedHeightPixels),
                _dividerRecommendedVolumePaint);
        }

        private void SetMarginsToFitGraph()
        {
            ViewGroup.LayoutParams layoutParams = LayoutParameters;

            // Half the width not covered by whole columns, in integer pixels: a 1080 px view with
            // 22 columns of 48 px gives (1080 - 1056) / 2 = 12.
            var deltaWidth = (Width - _columnCount * _columnWidth) / 2;

            var marginParams = (ViewGroup.MarginLayoutParams) layoutParams;
            marginParams.SetMargins(marginParams.LeftMargin + deltaWidth, marginParams.TopMargin, marginParams.RightMargin,
                marginParams.BottomMargin);

            LayoutParameters = marginParams;

            // layoutParams and marginParams are the same object, so these sizes land on the params
            // just assigned; in the example the view becomes 1056 px wide and 24 rows tall.
            layoutParams.Width = _columnCount * _columnWidth;
            layoutParams.Height = _rowHeight * (int) TotalRows;
        }

        private void DrawGridOfAudioDots(Canvas canvas)
        {
            if (_gradientPaint == null)
            {
                _gradientPaint = new Paint();
                // Built once, on the first draw, when Height holds the laid-out size; the gradient
                // keeps that height afterwards.
                var backgroundGradient = new LinearGradient(0, 0, 0, Height, TopColor, BottomColor, Shader.TileMode.Clamp);
                _gradientPaint.SetShader(backgroundGradient);
            }

            canvas.DrawRect(0, 0, canvas.Width, canvas.Height, _gradientPaint);
            // The dot bitmap repeats from the canvas origin, so each grid cell holds one dot drawn
            // over the gradient.
            canvas.DrawRect(0, 0, canvas.Width, canvas.Height, _tiledCirclesPaint);
        }

        private void DrawRectanglesMarkingAudioVolumes(Canvas canvas)
        {
            for (var col = 0; col < _columnCount; ++col)
            {
                // Lit height in whole rows: 45 dB gives floor(45 / 60 × 10) = 7 rows, and 60 dB
                // gives 10 rows, which reaches the divider. Readings above 60 climb into the rows
                // above the divider.
                var backgroundHeight = (int) Math.Floor(
                    _ampList[col] / BaseDecibelLevel * RowsBelowRecommendedDivider) * _rowHeight;
                // Covers the column from the top down to its lit part, so only the bottom rows of
                // dots stay visible.
                canvas.DrawRect(new Rect(col * _columnWidth, 0, (col + 1) * _columnWidth, Height - backgroundHeight),
                    _backgroundPaint);
            }

            // Blacks out one column width just to the right of the last column.
            canvas.DrawRect(new Rect(_columnCount * _columnWidth, 0, (_columnCount + 1) * _columnWidth, Height),
                _backgroundPaint);
        }

        /// <summary>
        /// Converts dp to pixel.
        /// px/dp = dpi/160, where dpi is dots per inch of device.
        /// </summary>
        /// <returns>Converted value in pixels</returns>
        private static float DpToPixel(Context context, float dp)
        {
            return dp * context.Resources.DisplayMetrics.Density;
        }
    }
}
