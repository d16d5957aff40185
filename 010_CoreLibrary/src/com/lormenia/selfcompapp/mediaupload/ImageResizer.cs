/*
 * Writes a scaled JPEG and a square-bounded thumbnail from a source image, turning the pixels to
 * match its EXIF orientation. The public method decodes the source once and passes the bitmap to
 * the private ResizeAndRotate twice. That method scales it down to the limits, rotates or flips
 * it, and compresses it to disk. UpdateExif then stamps the main output with its real pixel size
 * and, unless settings say to remove it, copies selected metadata from the source.
 */
using System;
using System.IO;
using Android.Graphics;
using Android.Media;
using CoreLibrary.MediaUpload;
using CoreLibrary.SurveyEngine;
using Path = System.IO.Path;

namespace com.lormenia.selfcompapp.mediaupload
{
    public class ImageResizer : IImageResizer
    {
        private const int JpegImageQuality = 90;
        /// <summary>
        /// All three paths must be non-null; the source bitmap is shared by both outputs and
        /// recycled only after both are written.
        /// </summary>
        public void ResizeAndRotate(string sourceFilePath, string targetFilePath, string thumbTargetFilePath, int maxWidth, int maxHeight, int thumbSize, bool loadFullImageInMemory = false)
        {
            if (sourceFilePath == null)
            {
                throw new ArgumentNullException(nameof(sourceFilePath));
            }

            if (targetFilePath == null)
            {
                throw new ArgumentNullException(nameof(targetFilePath));
            }

            if (thumbTargetFilePath == null)
            {
                throw new ArgumentNullException(nameof(thumbTargetFilePath));
            }

            // IMP: To avoid Android OutOfMemoryError use decoding at custom image size instead of loading full image into memory.
            Bitmap originalImage = loadFullImageInMemory ? BitmapFactory.DecodeFile(sourceFilePath) : DecodeFileWithResample(sourceFilePath, maxWidth, maxHeight);
            var exifInterface = new ExifInterface(sourceFilePath);
            // A file without an orientation tag is treated as Normal, so no rotation is applied.
            int exifOrientation = exifInterface.GetAttributeInt(ExifInterface.TagOrientation, (int)Orientation.Normal);

            ResizeAndRotate(originalImage, targetFilePath, maxWidth, maxHeight, exifOrientation);
            ResizeAndRotate(originalImage, thumbTargetFilePath, thumbSize, thumbSize, exifOrientation);
            originalImage.Recycle();
            // Only the main image gets EXIF; the thumbnail keeps none.
            UpdateExif(targetFilePath, exifInterface);
        }


        private void ResizeAndRotate(Bitmap originalImage, string targetFilePath, int maxWidth, int maxHeight, int exifOrientation = (int)Orientation.Normal)
        {
            // The larger of the two ratios decides the scale so both sides fit. Example: 4000 ×
            // 3000 with limits 1600 × 1600 gives max(2.5, 1.875) = 2.5, so the output is 1600 ×
            // 1200.
            var ratio = Math.Max(originalImage.Width / (float)maxWidth, originalImage.Height / (float)maxHeight);

            // Avoid scaling bitmaps up if the bitmap already fits within the maximum size.
            float width = ratio <= 1 ? originalImage.Width : originalImage.Width / ratio;
            float height = ratio <= 1 ? originalImage.Height : originalImage.Height / ratio;
            Bitmap resizedImage = Bitmap.CreateScaledBitmap(originalImage, (int)width, (int)height, true);
            
            // Orientation values above Normal all need a pixel transform; the comparisons with
            // originalImage below keep the caller's bitmap from being recycled, since it is reused
            // for the thumbnail.
            if (exifOrientation > (int)Orientation.Normal)
            {
                Bitmap orientedImage = RotateBitmap(resizedImage, exifOrientation);
                if (resizedImage != originalImage)
                {
                    resizedImage.Recycle();
                }
                resizedImage = orientedImage;
            }

            // Creates the target folder if it does not exist, so File.Create does not fail on a
            // new path.
            Directory.CreateDirectory(Path.GetDirectoryName(targetFilePath));
            using (FileStream outputFileStream = File.Create(targetFilePath))
            {
                resizedImage.Compress(Bitmap.CompressFormat.Jpeg, JpegImageQuality, outputFileStream);
            }

            if (resizedImage != originalImage)
            {
                resizedImage.Recycle();
            }
        }

        private static void UpdateExif(string targetFilePath, ExifInterface sourceExif)
        {
            // Decodes bounds only, reading the saved file's size without loading its pixels; after
            // rotation width and height may be swapped relative to the source.
            var optionsResized = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(targetFilePath, optionsResized);
            int resizedFileWidth = optionsResized.OutWidth;
            int resizedFileHeight = optionsResized.OutHeight;

            var targetExif = new ExifInterface(targetFilePath);

            string[] attributes =
            {
                // check for other attributes here https://developer.android.com/reference/android/media/ExifInterface
                ExifInterface.TagFNumber,
                ExifInterface.TagDatetime,
                ExifInterface.TagExposureTime,
                ExifInterface.TagFlash,
                ExifInterface.TagGpsAltitude,
                ExifInterface.TagGpsAltitudeRef,
                ExifInterface.TagGpsDatestamp,
                ExifInterface.TagGpsLatitude,
                ExifInterface.TagGpsLatitudeRef,
                ExifInterface.TagGpsLongitude,
                ExifInterface.TagGpsLongitudeRef,
                ExifInterface.TagGpsProcessingMethod,
                ExifInterface.TagGpsTimestamp,
                ExifInterface.TagIsoSpeedRatings,
                ExifInterface.TagMake,
                ExifInterface.TagModel,
                ExifInterface.TagWhiteBalance,
            };

            // Source metadata, including GPS tags, is copied only when the removal setting is off,
            // and empty values are skipped. The width and length tags are written in either case.
            if (false == new MobileDeviceVariablesProvider().GetImageUploadRemoveExif())
            {
                foreach (var attribute in attributes)
                {
                    var attrValue = sourceExif.GetAttribute(attribute);
                    if (false == string.IsNullOrEmpty(attrValue))
                    {
                        targetExif.SetAttribute(attribute, attrValue);
                    }
                }
            }

            targetExif.SetAttribute(ExifInterface.TagImageWidth, resizedFileWidth.ToString());
            targetExif.SetAttribute(ExifInterface.TagImageLength, resizedFileHeight.ToString());
            targetExif.SaveAttributes();
        }

        private Bitmap RotateBitmap(Bitmap bitmap, int exifOrientation)
        {
            Matrix matrix = new Matrix();
            // Each case builds a matrix for the EXIF orientation; combined flips rotate first and
            // then mirror horizontally. Normal and unknown values return the same bitmap without
            // copying.
            switch (exifOrientation)
            {
                case (int)Orientation.Normal:
                    return bitmap;
                case (int)Orientation.FlipHorizontal:
                    matrix.SetScale(-1, 1);
                    break;
                case (int)Orientation.Rotate180:
                    matrix.SetRotate(180);
                    break;
                case (int)Orientation.FlipVertical:
                    matrix.SetRotate(180);
                    matrix.PostScale(-1, 1);
                    break;
                case (int)Orientation.Transpose:
                    matrix.SetRotate(90);
                    matrix.PostScale(-1, 1);
                    break;
                case (int)Orientation.Rotate90:
                    matrix.SetRotate(90);
                    break;
                case (int)Orientation.Transverse:
                    matrix.SetRotate(-90);
                    matrix.PostScale(-1, 1);
                    break;
                case (int)Orientation.Rotate270:
                    matrix.SetRotate(-90);
                    break;
                default:
                    return bitmap;
            }

            return Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
        }

        private Bitmap DecodeFileWithResample(string filename, int requiredWidth, int requiredHeight)
        {
            var options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(filename, options);

            int sampleFactor = 1;
            // Doubles the factor while halving again still leaves both sides at or above the
            // request. Example: 4000 × 4000 with 1000 × 1000 goes 1 → 2 → 4 and stops, because
            // 4000/4/2 = 500 is below 1000; decoding gives 1000 × 1000.
            while ((options.OutWidth / sampleFactor / 2) >= requiredWidth && (options.OutHeight / sampleFactor / 2) >= requiredHeight)
            {
                sampleFactor *= 2;
            }

            return BitmapFactory.DecodeFile(filename, new BitmapFactory.Options { InSampleSize = sampleFactor });
        }
    }
}
