/*
 * Shows the console's survey list as a staggered grid of tiles, with notifications first and
 * surveys after, and a placeholder when no surveys exist. OnCreate subscribes to the presenter's
 * events. InitContentView initializes the presenter, builds the grid, adapter and image cache,
 * then shows the tiles and replays any pending deep-link failure. Each presenter event is handled
 * through PostUi, which repopulates the presenter's lists, rebuilds the tile list or clears cached
 * images before refreshing the adapter. Pull-to-refresh sends a full sync request through the
 * message hub, and the spinner stops when the presenter reports that the full sync has finished.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lormenia.Capi.Mobile.Common;
using Lormenia.SurveyEngine.Mobile;
using CoreLibrary.App;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.App.Presenters;
using CoreLibrary.App.Presenters.Model;
using com.lormenia.selfcompapp.utils;
using com.lormenia.selfcompapp.activities;
using AndroidX.RecyclerView.Widget;
using Android.Content;
using CoreLibrary.App.Configs;
using com.lormenia.selfcompapp.tiles;
using Tortebex.Lormenia.SurveyEngine.Common;
using Android.Graphics;
using Android.Content.Res;
using Android.Text;
using AndroidX.Browser.CustomTabs;

namespace com.lormenia.selfcompapp.fragments
{
    public class SurveyListFragment : BasePresenterFragment<SurveyListPresenter>
    {
        private RecyclerView _recyclerView;
        private TileRecycleViewAdapter _recyclerViewAdapter;
        private LinearLayout _tileContainerView;
        private RelativeLayout _placeholderContainerView;
        private TileImageCacheStore _imageCache;
        private AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout _swipeRefreshLayout;

        public override string CustomTag
        {
            get { return "SurveyListFragment"; }
        }

        public override int LayoutId
        {
            get { return Resource.Layout.survey_list_fragment_group; }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            //load survey list, app notification, respondent sync, survey synchronization listeners.
            Presenter.SurveyListUpdated += OnSurveyListUpdated;
            Presenter.AppNotificationListUpdated += OnAppNotificationListUpdated;
            Presenter.RespondentUploadFailed += OnRespondentUploadFailed;
            Presenter.DeepLinkSyncFailed += OnDeepLinkSyncFailed;
            Presenter.SurveyContentFilesUpdated += OnSurveyContentFilesUpdated;
            Presenter.SurveyFullSyncFinished += OnSurveyFullSyncFinished;
        }

        /// <summary>
        /// Recomputes the grid's column count from the presenter, for example after a rotation. It
        /// is applied to the layout manager that InitContentView installed; the cast relies on that
        /// manager being a StaggeredGridLayoutManager.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            ((StaggeredGridLayoutManager)_recyclerView.GetLayoutManager()).SpanCount = Presenter.GetNumberOfGridColumns();
            base.OnConfigurationChanged(newConfig);
        }

        protected override void InitContentView(View rootView, LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The presenter is initialized before anything below asks it for columns, tiles or
            // entries.
            Presenter.InitializePresenter();

            _imageCache = new TileImageCacheStore();
            _recyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.tileRecyclerView);
            _swipeRefreshLayout = rootView.FindViewById<AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
            // A pull starts the refresh spinner, which stays on until OnSurveyFullSyncFinished
            // clears it.
            _swipeRefreshLayout.Refresh += OnSwipeRefreshLayoutRefresh;

            StaggeredGridLayoutManager layoutManager = new StaggeredGridLayoutManager(Presenter.GetNumberOfGridColumns(), StaggeredGridLayoutManager.Vertical);
            // This gap strategy lets the grid move items between columns to close gaps left by
            // tiles of different heights.
            layoutManager.GapStrategy = StaggeredGridLayoutManager.GapHandlingMoveItemsBetweenSpans;
            _recyclerView.SetLayoutManager(layoutManager);

            // The adapter starts with whatever lists the presenter holds at this moment.
            // ShowSurveyTiles below repopulates the survey entries and replaces the tiles.
            _recyclerViewAdapter = new TileRecycleViewAdapter(GetAllTiles(), Activity, Presenter, _imageCache);
            _recyclerView.SetAdapter(_recyclerViewAdapter);

            ((ConsoleActivity)Activity).SetupFABMenu(ConsoleMenuItem.SurveyList);

            _tileContainerView = rootView.FindViewById<LinearLayout>(Resource.Id.tile_container);
            _placeholderContainerView = rootView.FindViewById<RelativeLayout>(Resource.Id.placeholder_container);

            _placeholderContainerView.ContentDescription = "surveylist_lbl_placeholder";

            Button viewDefaultSurveyButton = rootView.FindViewById<Button>(Resource.Id.view_default_survey_button);
            viewDefaultSurveyButton.ContentDescription = "surveylist_btn_startdefault";

            if (ConfigService.IsDefaultSurveyValid())
            {
                // Removing before adding keeps this handler attached at most once to the button,
                // even if this code runs again.
                viewDefaultSurveyButton.Click -= OnViewDefaultClicked;
                viewDefaultSurveyButton.Click += OnViewDefaultClicked;
            }
            else
            {
                // Without a valid default survey, the button is removed from the layout rather
                // than left as empty space.
                viewDefaultSurveyButton.Visibility = ViewStates.Gone;
            }

            // ShowSurveyTiles relies on the container views and the adapter set up above.
            ShowSurveyTiles();

            //process the delayed deeplink failure.
            Presenter.ProcessDeepLinkFailure(ShowDeepLinkFailureDialog);
        }

        private void OnSwipeRefreshLayoutRefresh(object sender, EventArgs e)
        {
            // The sync is requested by message, so its completion arrives later as the
            // SurveyFullSyncFinished event, not as a return value.
            MessageHub.Open.Send(MessageFactory.CreateFullSyncRequired());
        }

        private void OnSurveyFullSyncFinished(object sender, SurveyListPresenter.SurveyListEventArgs e)
        {
            PostUi(() =>
            {
                // Turns off the pull-to-refresh spinner that the swipe started.
                _swipeRefreshLayout.Refreshing = false;
            });
        }

        private void OnViewDefaultClicked(object sender, EventArgs e)
        {
            // Opens the default survey through the deep-link path, using the default server host
            // and project id.
            AndroidUtils.StartDeepLinkActivity(Activity, ProdServerManager.GetDefaultSurveyServerHost(), ProdServerManager.GetDefaultSurveyProjectId(), "");
        }

        private List<BaseTile> GetAllTiles()
        {
            // Order matters: notification tiles are added first so they take the first adapter
            // positions. For example, 2 notifications and 3 surveys put the notifications at 0–1
            // and the surveys at 2–4.
            List<BaseTile> tileList = new List<BaseTile>();

            //先加载notification
            tileList.AddRange(GetNotificationTileList());
            //再加载survey
            tileList.AddRange(GetSurveyTileList());

            return tileList;
        }

        private List<BaseTile> GetSurveyTileList()
        {
            // Reads the presenter's current entries without repopulating them. Callers that need
            // fresh data call PopulateSurveyEntryList first, as ShowSurveyTiles does.
            List<SurveyEntry> surveyEntryList = Presenter.GetSurveyEntryList();
            List<BaseTile> tileList = new List<BaseTile>();

            foreach (SurveyEntry entry in surveyEntryList)
            {
                tileList.Add(new SurveyTile(entry));
            }

            return tileList;
        }

        private List<BaseTile> GetNotificationTileList()
        {
            List<AppNotification> appNotificationList = Presenter.GetAppNotificationList();
            List<BaseTile> tileList = new List<BaseTile>();

            foreach (AppNotification notification in appNotificationList)
            {
                // Only the type and action of each notification go into its tile.
                tileList.Add(new NotificationTile(notification.NotificationType, notification.NotificationAction));
            }

            return tileList;
        }

        private void OnSurveyListUpdated(object sender, SurveyListPresenter.SurveyListEventArgs e)
        {
            PostUi(() =>
            {
                ShowSurveyTiles();
            });
        }

        private void OnAppNotificationListUpdated(object sender, SurveyListPresenter.SurveyListEventArgs e)
        {
            PostUi(() =>
            {
                // Notifications are reloaded before the tiles are rebuilt, so GetAllTiles sees the
                // new list. Survey entries are taken as they are, and placeholder visibility is
                // left unchanged.
                Presenter.PopulateAppNotificationList();
                _recyclerViewAdapter.UpdateTileList(GetAllTiles());
            });
        }

        private void OnRespondentUploadFailed(object sender, SurveyListPresenter.SurveyListEventArgs e)
        {
            PostUi(() =>
            {
                AndroidUtils.ShowAlert(Activity, Presenter.GetString(Resource.String.respondent_upload_failed));
            });
        }

        private void OnDeepLinkSyncFailed(object sender, SurveyListPresenter.SurveyListEventArgs e)
        {
            PostUi(() =>
            {
                Presenter.ProcessDeepLinkFailure(ShowDeepLinkFailureDialog);
            });
        }

        private void OnSurveyContentFilesUpdated(object sender, SurveyListPresenter.SurveyListEventArgs e)
        {
            PostUi(() =>
            {
                // Cached tile images are dropped so the rebound tiles load the updated content
                // files. The tile list itself is unchanged, so a rebind is enough.
                _imageCache.Clear();
                _recyclerViewAdapter.NotifyDataSetChanged();
            });
        }

        public override void OnDestroyView()
        {
            // The cache is null if InitContentView never ran for this instance, since that is the
            // only place it is assigned.
            if (_imageCache != null)
            {
                _imageCache.Clear();
            }

            base.OnDestroyView();
        }

        private void ShowSurveyTiles()
        {
            // Entries are repopulated before they are counted, so the check below reflects current
            // data.
            Presenter.PopulateSurveyEntryList();

            // With no surveys, the placeholder is shown and the adapter is not updated, so the
            // tile container stays hidden, notification tiles included. For example, 0 entries
            // shows the placeholder, while 3 entries shows the grid with any notification tiles
            // above the 3 survey tiles.
            if (Presenter.GetSurveyEntryList().Count > 0)
            {
                _tileContainerView.Visibility = ViewStates.Visible;
                _placeholderContainerView.Visibility = ViewStates.Gone;
                _recyclerViewAdapter.UpdateTileList(GetAllTiles());
            }
            else
            {
                _tileContainerView.Visibility = ViewStates.Gone;
                _placeholderContainerView.Visibility = ViewStates.Visible;
            }
        }

        private void ShowDeepLinkFailureDialog(DeepLinkStage stage, DeepLinkFailType failType)
        {
            // None means no failure is pending, so nothing is shown.
            if (failType == DeepLinkFailType.None)
            {
                return;
            }

            //如果是mandatory version则弹出更新对话框
            if (failType == DeepLinkFailType.MandatoryAppVersionCheckFail)
            {
                // A mandatory version failure shows a blocking alert whose action goes to the
                // console activity, and it skips the ordinary message below.
                AndroidUtils.ShowBlockedAlert(Activity, Presenter.GetString(Resource.String.progress_Upgrade_required), ((ConsoleActivity)Activity).OnManadatoryUpdateModalClicked);
                return;
            }

            // Each failure type maps to a message only at certain stages. Any other pairing leaves
            // this empty and no alert is shown; for example, SurveyIsClosed at the Respondent
            // stage shows nothing.
            string messageContent = "";
            switch (failType)
            {
                case DeepLinkFailType.ConnectionFailure:
                    messageContent = Presenter.GetString(Resource.String.progress_Could_not_connect_to_server);
                    break;
                case DeepLinkFailType.GeneralError:
                    // A general error counts as an invalid link only at these four stages.
                    if (stage == DeepLinkStage.SurveyList || stage == DeepLinkStage.LocalTimeOut || stage == DeepLinkStage.ServerTimeOut || stage == DeepLinkStage.Sending)
                    {
                        messageContent = Presenter.GetString(Resource.String.link_is_invalid);
                    }
                    break;
                case DeepLinkFailType.SurveyIsClosed:
                    if (stage == DeepLinkStage.SurveyInfo)
                    {
                        messageContent = Presenter.GetString(Resource.String.surveyInvitationIsNotAvailable);
                    }
                    break;
                case DeepLinkFailType.RespondentIsCompleted:
                    if (stage == DeepLinkStage.Respondent)
                    {
                        messageContent = Presenter.GetString(Resource.String.this_interview_is_already_completed);
                    }
                    break;
                case DeepLinkFailType.RespondentIsNotAvailable:
                    if (stage == DeepLinkStage.Respondent)
                    {
                        // This reuses the unavailable-invitation text also shown for a closed
                        // survey.
                        messageContent = Presenter.GetString(Resource.String.surveyInvitationIsNotAvailable);
                    }
                    break;
                case DeepLinkFailType.InitializationError:
                    if (stage == DeepLinkStage.DeepLink)
                    {
                        messageContent = Presenter.GetString(Resource.String.app_is_not_initialized);
                    }
                    break;
            }

            if (!string.IsNullOrEmpty(messageContent))
            {
                AndroidUtils.ShowAlert(Activity, messageContent, "infodialog_btn_ok");
            }
        }
    }
}
