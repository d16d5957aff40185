/*
 * Feeds a mixed list of notification and survey tiles to a RecyclerView laid out by a
 * StaggeredGridLayoutManager. Each tile's ViewHolderType serves as the view type.
 * OnCreateViewHolder inflates the matching layout and holder. OnBindViewHolder casts the holder
 * and tile back and initializes them with the shared activity, presenter and image cache.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CoreLibrary.App.Presenters;

namespace com.lormenia.selfcompapp.tiles
{
    public class TileRecycleViewAdapter : RecyclerView.Adapter
    {
        private List<BaseTile> _tiles;
        private Activity _activity;
        private SurveyListPresenter _presenter;
        private TileImageCacheStore _imageCache;

        public TileRecycleViewAdapter(List<BaseTile> tiles, Activity activity, SurveyListPresenter presenter, TileImageCacheStore imageCache)
        {
            _tiles = tiles;
            _activity = activity;
            _presenter = presenter;
            _imageCache = imageCache;
        }

        public void UpdateTileList(List<BaseTile> tiles)
        {
            // The new list replaces the old reference, and NotifyDataSetChanged makes every
            // visible tile rebind from it.
            _tiles = tiles;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            switch (_tiles[position].ViewHolderType)
            {
                case ViewHolderType.Notification:
                    NotificationViewHolder n = (NotificationViewHolder)holder;
                    NotificationTile tile = (NotificationTile)_tiles[position];
                    n.InitializeTile(tile, _activity, _presenter);
                    ((StaggeredGridLayoutManager.LayoutParams)n.ItemView.LayoutParameters).FullSpan = true;
                    break;
                case ViewHolderType.Survey:
                    SurveyViewHolder s = (SurveyViewHolder)holder;
                    SurveyTile sTile = (SurveyTile)_tiles[position];
                    s.InitializeTile(sTile, _activity, _presenter, _imageCache);
                    ((StaggeredGridLayoutManager.LayoutParams)s.ItemView.LayoutParameters).FullSpan = false;
                    break;
            }
        }

        public override int GetItemViewType(int position)
        {
            // OnCreateViewHolder casts this enum value back, so both switches must handle the same
            // ViewHolderType members.
            return (int)_tiles[position].ViewHolderType;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {

            switch ((ViewHolderType)viewType)
            {
                case ViewHolderType.Notification:
                    return new NotificationViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.surveylist_notification_tile, parent, false));

                case ViewHolderType.Survey:
                    return new SurveyViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.surveylist_survey_tile, parent, false));
            }

            return null;
        }

        /// <summary>
        /// The count is read from whichever list UpdateTileList last set.
        /// </summary>
        public override int ItemCount => _tiles.Count;
    }
}
