/*
 * Holds the views of a notification card in the survey list and fills them from a NotificationTile
 * when the adapter binds it. InitializeTile stores the tile, activity and presenter, then sets the
 * title, message and icon that match the notification type.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using CoreLibrary.App;
using CoreLibrary.App.Presenters;
using com.lormenia.selfcompapp.utils;
using View = Android.Views.View;

namespace com.lormenia.selfcompapp.tiles
{
    public class NotificationViewHolder : RecyclerView.ViewHolder
    {
        private CardView _card;
        private ImageView _imgNotificationImage;
        private TextView _lblNotifcationTitle;
        private TextView _lblNotificationMessage;

        private NotificationTile _tile;
        private Activity _activity;
        private SurveyListPresenter _presenter;

        /// <summary>
        /// View lookups and the click subscription happen once per holder; later binds only replace
        /// the stored tile, activity and presenter.
        /// </summary>
        public NotificationViewHolder(View itemView) : base(itemView)
        {
            _card = (CardView)itemView.FindViewById(Resource.Id.card);
            _imgNotificationImage = (ImageView)itemView.FindViewById(Resource.Id.imgNotificationImage);
            _lblNotifcationTitle = (TextView)itemView.FindViewById(Resource.Id.lblNotificationTitle);
            _lblNotificationMessage = (TextView)itemView.FindViewById(Resource.Id.lblNotificationMessage);

            _card.Click += OnNotificationClicked;
        }

        /// <summary>
        /// The presenter is stored before ProcessNotificationType runs, because SetNotificationTile
        /// resolves its strings through it.
        /// </summary>
        public void InitializeTile(NotificationTile tile, Activity activity, SurveyListPresenter presenter)
        {
            _tile = tile;
            _activity = activity;
            _presenter = presenter;

            ProcessNotificationType(tile.NotificationType);
        }

        #region event handling

        private void OnNotificationClicked(object sender, EventArgs e)
        {
            switch(_tile.NotificationAction)
            {

            }
        }
        #endregion

        /// <summary>
        /// Both arguments are string resource ids that the presenter turns into text.
        /// </summary>
        private void SetNotificationTile(int titleStringId, int messageStringId)
        {
            _lblNotifcationTitle.Text = _presenter.GetString(titleStringId);
            _lblNotificationMessage.Text = _presenter.GetString(messageStringId);
        }

        /// <summary>
        /// Only RespondentAvailableToUpload sets text and icon; other types leave whatever a recycled holder
        /// showed.
        /// </summary>
        private void ProcessNotificationType(AppNotificationType type)
        {
            switch (type)
            {
                case AppNotificationType.RespondentAvailableToUpload:
                    SetNotificationTile(Resource.String.tile_delete_inprogress_title, Resource.String.tile_delete_inprogress_description);                    
                    SetAlertIcon(Resource.Drawable.baseline_error_outline_18, Resource.Color.mediaAlertIcon);
                    break;
            }
        }

        /// <summary>
        /// The image is set first, so the overlay tints the drawable the view now holds; the color
        /// resource id is resolved to a Color before tinting.
        /// </summary>
        private void SetAlertIcon(int imageId, int colorId)
        {
            _imgNotificationImage.SetImageResource(imageId);

            Color color = AndroidUtils.GetColor(colorId);
            AndroidUtils.ApplyColorOverlaySrcAtop(_imgNotificationImage.Drawable, color);
        }
    }
}
