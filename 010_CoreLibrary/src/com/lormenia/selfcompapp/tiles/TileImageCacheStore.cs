/*
 * Keeps decoded logo bitmaps in memory, keyed by a survey entry's ProjectId. Each logo file is
 * decoded once and then reused until Clear is called.
 */
using Android.Graphics;
using CoreLibrary.App.Presenters.Model;
using System.Collections.Generic;

namespace com.lormenia.selfcompapp.tiles
{
    public class TileImageCacheStore
    {
        private Dictionary<string, Bitmap> _imageStore;

        public TileImageCacheStore()
        {
            _imageStore = new Dictionary<string, Bitmap>();
        }

        /// <summary>
        /// Gets cached logo. Will extract and cache logo if not exists
        /// </summary>
        public Bitmap GetLogo(SurveyEntry surveyEntry)
        {
            Bitmap logo = null;

            // On a cache miss, an empty path or a failed decode returns null without storing
            // anything. The next call for that project therefore tries to decode the file again.
            if (!_imageStore.TryGetValue(surveyEntry.ProjectId, out logo))
            {
                if (string.IsNullOrEmpty(surveyEntry.LogoFilePath))
                {
                    return null;
                }

                logo = BitmapFactory.DecodeFile(surveyEntry.LogoFilePath);

                if (logo == null)
                {
                    return null;
                }

                _imageStore[surveyEntry.ProjectId] = logo;
            }

            return logo;
        }

        public void Clear()
        {
            _imageStore.Clear();
        }
    }
}
