/*
 * Shows one survey entry as a card in the survey list and sends its button taps to the survey list
 * presenter. The adapter calls InitializeTile on every bind. It stores the entry, activity and
 * presenter, then rebuilds the logo, status bar, buttons, HTML description and completion count.
 * Visibility is reset each time because holders are reused for other entries. Click handlers are
 * attached once and read the stored entry when tapped, so they act on the last bound survey.
 * Removing a survey may go through an admin code dialog and a confirm dialog before the presenter
 * removes it.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using SelfCompApp.Core;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.App.Presenters;
using CoreLibrary.App.Presenters.Model;
using Object = Java.Lang.Object;
using View = Android.Views.View;
using com.lormenia.selfcompapp.ui;
using com.lormenia.selfcompapp.tiles.utils;
using com.lormenia.selfcompapp.activities;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.MediaUpload;
namespace com.lormenia.selfcompapp.tiles
{
    using SelfCompApp = SelfCompApp.Core.Automation.SurveyList;

    public class SurveyViewHolder : RecyclerView.ViewHolder
    {
        private CoreLibrary.App.Presenters.Model.SurveyEntry _surveyEntry;
        private Activity _activity;
        private SurveyListPresenter _presenter;

        private CardView _card;
        private ImageView _imgSurveyLogo;
        private LinearLayout _llayCompletion;
        private TextView _lblCompletion;
        private TextView _lblCompletionCount;
        private TextView _lblTitle;
        private TextView _lblSurveyDescription;
        private LinearLayout _llaySurveyStatus;
        private TextView _lblSurveyStatus;
        private Button _btnStart;
        private Button _btnDownload;
        private Button _btnResume;
        private Button _btnRemove;
        private ImageView _indetProgressBar;

        /// <summary>
        /// Views are looked up once here, and handlers attached here are not added again on later
        /// binds, so each tap runs a single handler.
        /// </summary>
        public SurveyViewHolder(View itemView) : base(itemView)
        {
            _card = itemView.FindViewById<CardView>(Resource.Id._card);
            _imgSurveyLogo = (ImageView)itemView.FindViewById(Resource.Id.imgSurveyLogo);
            _llayCompletion = (LinearLayout)itemView.FindViewById(Resource.Id.llayCompletion);
            _lblCompletion = (TextView)itemView.FindViewById(Resource.Id.lblCompletion);
            _lblCompletionCount = (TextView)itemView.FindViewById(Resource.Id.lblCompletionCount);
            _lblTitle = (TextView)itemView.FindViewById(Resource.Id.lblSurveyName);
            _lblSurveyDescription = (TextView)itemView.FindViewById(Resource.Id.lblSurveyDescription);
            _btnStart = (Button)itemView.FindViewById(Resource.Id.btnStart);
            _btnDownload = (Button)itemView.FindViewById(Resource.Id.btnDownload);
            _btnResume = (Button)itemView.FindViewById(Resource.Id.btnResume);
            _btnRemove = (Button)itemView.FindViewById(Resource.Id.btnRemove);
            _indetProgressBar = (ImageView)itemView.FindViewById(Resource.Id.indetProgressBar);
            _lblSurveyStatus = (TextView)itemView.FindViewById(Resource.Id.lblSurveyStatus);
            _llaySurveyStatus = (LinearLayout)itemView.FindViewById(Resource.Id.llaySurveyStatus);

            _btnDownload.Click += OnDownloadClicked;
            _btnStart.Click += OnStartClicked;
            // Resume and Start share one handler, and both call StartSurvey with the bound entry.
            _btnResume.Click += OnStartClicked;
            _btnRemove.Click += OnRemoveClicked;

            // This label's text does not depend on the entry, so it is set once per holder rather
            // than on each bind.
            _lblCompletion.Text = SelfCompMobile.Instance.GetService<BaseStringService>().GetStringWithColon(Resource.String.lbl_surveylist_tile_completed);
        }

        public void InitializeTile(SurveyTile tile, Activity activity, SurveyListPresenter presenter, TileImageCacheStore imageCache)
        {
            // These fields are set before the helpers below run, because each helper reads
            // _surveyEntry, _activity or _presenter.
            _surveyEntry = tile.SurveyEntry;
            _activity = activity;
            _presenter = presenter;

            _lblTitle.Text = _surveyEntry.Name;
            // Content descriptions come from the aliased SurveyList helpers and are keyed by the
            // entry Id, so the same view on different cards gets a different description.
            _lblTitle.ContentDescription = SelfCompApp.LblTitle(_surveyEntry.Id);
            _lblCompletion.ContentDescription = SelfCompApp.LblCompleted(_surveyEntry.Id);
            _lblCompletionCount.ContentDescription = SelfCompApp.LblCompletedCount(_surveyEntry.Id);
            _lblSurveyStatus.ContentDescription = SelfCompApp.LblSurveyStatus(_surveyEntry.Id);
            var progressBarColor = AndroidUtils.GetColor(Resource.Color.mediaSurveyTileDarkBlue);
            var progressStrokeWidth = 4; // Stroke Width in DP
            // A new spinner drawable is created and started on every bind, even when
            // SetupTileButtons then hides the spinner because the survey is not downloading.
            var progressDrawable = IndeterminateDrawable.Instance(_activity, progressBarColor, progressStrokeWidth);
            _indetProgressBar.SetImageDrawable(progressDrawable);
            progressDrawable.Start();

            // The order of these calls does not matter for visibility, since each helper sets only
            // its own views.
            SetLogo( _surveyEntry.LogoFilePath, imageCache);
            SetStatusBar();
            SetupTileButtons();
            SetSurveyDescription(_surveyEntry.Description, _surveyEntry);
            SetCompletionCount(_surveyEntry.ShowCompletedCount, _surveyEntry.CompletionCount,
                _surveyEntry.MaxCompletionCount, _surveyEntry.IsUnlimitedCompletion);
        }

        #region event handling functions

        private void OnDownloadClicked(object sender, EventArgs e)
        {
            // The download is requested by server info id and project id, not by the entry's Id.
            _presenter.DownloadSurvey(_surveyEntry.ServerInfoId, _surveyEntry.ProjectId);
        }

        /// <summary>
        /// _activity is cast to ConsoleActivity, so this holder must be bound with that activity.
        /// The callback then opens SurveyActivity with a right slide-in animation.
        /// </summary>
        private void OnStartClicked(object sender, EventArgs e)
        {            
            ((ConsoleActivity)_activity).Presenter.StartSurvey(_surveyEntry, () => 
            {
                AndroidUtils
                .StartNewActivity(_activity, typeof(SurveyActivity), Animate.RightSlideIn, true);
            });
        }

        private void OnRemoveClicked(object sender, EventArgs e)
        {
            // If the survey has an admin code, the user must first enter it in a PasswordDialog
            // whose Submit goes to OnSubmitCodeClicked. Without a code, the eligibility check
            // starts at once.
            if (!string.IsNullOrEmpty(_surveyEntry.SurveyAdminCode))
            {
                var d = PasswordDialog.NewInstance(Resource.String.lbl_remosurvey_enter_admin_dlg, Resource.String.lbl_password, Resource.String.submit);
                d.Submit += OnSubmitCodeClicked;
                d.Show(_activity.FragmentManager, "RemoveSurveyEnterAdminCodeDialog");
            }
            else
            {
                RemoveSurveyIfEligible();
            }
        }

        private void RemoveSurveyIfEligible()
        {
            // The presenter decides eligibility and is handed three callbacks. The first asks the
            // user to confirm removing an in-progress survey. The second shows the
            // lbl_remove_completed_survey_fail alert. The third asks the user to confirm removing
            // an unfinished survey.
            _presenter.RemoveSurveyIfEligible(_surveyEntry.Id, () =>
            {
                var d = new ConfirmDialog(Resource.String.lbl_inprogress_remove_survey, Resource.String.remove_survey_btn_label, Resource.String.cancel);
                d.Ok += OnRemoveYesClicked;
                d.Show(_activity.FragmentManager, "InProgressRemoveSurveyDialog");
            }, () =>
            {
                AndroidUtils.ShowAlert(_activity, _presenter.GetString(Resource.String.lbl_remove_completed_survey_fail), "infodialog_btn_ok");
            }, () =>
            {
                // The message resource is formatted with the survey name as its only argument.
                var d = new ConfirmDialog(string.Format(_presenter.GetString(Resource.String.lbl_unfinished_remove_survey), _surveyEntry.Name), Resource.String.remove_survey_btn_label, Resource.String.cancel);
                d.Ok += OnRemoveYesClicked;
                d.Show(_activity.FragmentManager, "UnfinishedRemoveSurveyDialog");
            });
        }

        /// <summary>
        /// Ok in both confirm dialogs leads here, and the survey is removed by the entry Id.
        /// </summary>
        private void OnRemoveYesClicked(object sender, EventArgs e)
        {
            _presenter.RemoveSurvey(_surveyEntry.Id);
        }

        private void OnSubmitCodeClicked(object sender, PasswordDialog.PasswordEventArgs e)
        {
            // The entered password must be non-empty and match the admin code exactly, case
            // included: code "Ab1" rejects "ab1". A match goes on to the eligibility check. A
            // mismatch only shows an alert, and the user must tap Remove again to retry.
            if (!string.IsNullOrEmpty(e.Password) && e.Password.Equals(_surveyEntry.SurveyAdminCode))
            {
                RemoveSurveyIfEligible();
            }
            else
            {
                AndroidUtils.ShowAlert(_activity, _presenter.GetString(Resource.String.lbl_invalid_admin_code));
            }
        }
        #endregion

        #region ui event handling

        /// <summary>
        /// The logo shows only when IFileManager reports that the local file exists, and the bitmap
        /// comes from the shared cache for this entry. Visibility is set in both branches because a
        /// reused holder may still show the previous entry's logo.
        /// </summary>
        private void SetLogo(string logoFilePath, TileImageCacheStore imageCache)
        {
            // Image Memory Caching
            if (!SurveyImageExists(logoFilePath))
            {
                _imgSurveyLogo.Visibility = ViewStates.Gone;
                return;
            }

            _imgSurveyLogo.Visibility = ViewStates.Visible;
            _imgSurveyLogo.SetImageBitmap(imageCache.GetLogo(_surveyEntry));
        }

        private static bool SurveyImageExists(string logoFilePath)
        {
            return SelfCompMobile.Instance.GetService<IFileManager>().GetLocalFileStamp(logoFilePath).FileExists;
        }

        /// <summary>
        /// When shown, a limited survey displays count and maximum, so 3 of 5 gives "3 / 5", while
        /// an unlimited one shows just "3". When not shown, the whole completion row is hidden.
        /// </summary>
        private void SetCompletionCount(bool showCompletedCount, int completionCount, int maxCount, bool isUnlimited)
        {
            if (showCompletedCount)
            {
                _llayCompletion.Visibility = ViewStates.Visible;
                if (isUnlimited)
                    _lblCompletionCount.Text = string.Format("{0}", completionCount);
                else
                    _lblCompletionCount.Text = string.Format("{0} / {1}", completionCount, maxCount);
            }
            else
            {
                _llayCompletion.Visibility = ViewStates.Gone;
            }
        }

        private void SetupTileButtons()
        {
            // Everything is hidden first, so a reused holder does not keep the buttons or spinner
            // of its previous entry; the branch below then shows only what applies.
            _indetProgressBar.Visibility = ViewStates.Gone;
            _btnStart.Visibility = ViewStates.Gone;
            _btnDownload.Visibility = ViewStates.Gone;
            _btnResume.Visibility = ViewStates.Gone;
            _btnRemove.Visibility = ViewStates.Gone;

            // A closed survey offers only Remove, whatever its progress status.
            if (_surveyEntry.IsClosed)
            {
                SetClosedSurveyActions();
            }
            else
            {
                SetStatus(_surveyEntry.Status);
            }
        }

        /// <summary>
        /// Each status shows its own action plus Remove, except Downloading, which shows only the
        /// spinner. Any status not listed leaves all of them hidden.
        /// </summary>
        private void SetStatus(SurveyProgressStatus status)
        {
            switch (status)
            {
                case SurveyProgressStatus.Complete:
                    {
                        _btnRemove.Visibility = ViewStates.Visible;
                        _btnRemove.ContentDescription = SelfCompApp.BtnRemove(_surveyEntry.Id);
                        break;
                    }
                case SurveyProgressStatus.InProgress:
                    {
                        _btnResume.Visibility = ViewStates.Visible;
                        _btnResume.ContentDescription = SelfCompApp.BtnResume(_surveyEntry.Id);
                        _btnRemove.Visibility = ViewStates.Visible;
                        _btnRemove.ContentDescription = SelfCompApp.BtnRemove(_surveyEntry.Id);
                        break;
                    }
                case SurveyProgressStatus.NotDownloaded:
                    {
                        _btnDownload.Visibility = ViewStates.Visible;
                        _btnDownload.ContentDescription = SelfCompApp.BtnDownload(_surveyEntry.Id);
                        _btnRemove.Visibility = ViewStates.Visible;
                        _btnRemove.ContentDescription = SelfCompApp.BtnRemove(_surveyEntry.Id);
                        break;
                    }
                case SurveyProgressStatus.Downloading:
                    {
                        _indetProgressBar.Visibility = ViewStates.Visible;
                        break;
                    }
                case SurveyProgressStatus.NotStarted:
                    {
                        _btnStart.Visibility = ViewStates.Visible;
                        _btnStart.ContentDescription = SelfCompApp.BtnStart(_surveyEntry.Id);
                        _btnRemove.Visibility = ViewStates.Visible;
                        _btnRemove.ContentDescription = SelfCompApp.BtnRemove(_surveyEntry.Id);
                        break;
                    }
            }
        }

        private void SetClosedSurveyActions()
        {
            _btnRemove.Visibility = ViewStates.Visible;
            _btnRemove.ContentDescription = SelfCompApp.BtnRemove(_surveyEntry.Id);
        }

        private void SetSurveyDescription(string description, CoreLibrary.App.Presenters.Model.SurveyEntry surveyEntry)
        {
            // A null or empty description hides the label instead of leaving an empty one.
            if (string.IsNullOrEmpty(description))
            {
                _lblSurveyDescription.Visibility = ViewStates.Gone;
                return;
            }

            _lblSurveyDescription.Visibility = ViewStates.Visible;
            // The Spannable buffer and LinkMovementMethod are both needed for taps on the
            // ClickableLinkSpans built from the HTML to reach their handlers.
            _lblSurveyDescription.SetText(CreateStyledHtml(description), TextView.BufferType.Spannable);
            _lblSurveyDescription.MovementMethod = LinkMovementMethod.Instance;
            _lblSurveyDescription.ContentDescription = SelfCompApp.LblDescription(surveyEntry.Id);
        }

        /// <summary>
        /// At most one status shows, checked in order: Complete wins over Closed, which wins over
        /// update available. A completed survey that is also closed therefore shows the complete
        /// label on the accent color. With none of the three, the bar stays hidden.
        /// </summary>
        private void SetStatusBar()
        {
            _llaySurveyStatus.Visibility = ViewStates.Gone;

            if (_surveyEntry.Status == SurveyProgressStatus.Complete)
            {
                _lblSurveyStatus.Text = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.lbl_surveylist_tile_status_complete);
                _llaySurveyStatus.Background = AndroidUtils.GetColorDrawable(Resource.Color.accent);
                _llaySurveyStatus.Visibility = ViewStates.Visible;
                return;
            }
            if (_surveyEntry.IsClosed)
            {
                _lblSurveyStatus.Text = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.lbl_surveylist_tile_status_closed);
                _llaySurveyStatus.Background = AndroidUtils.GetColorDrawable(Resource.Color.mediaSurveyTileRed);
                _llaySurveyStatus.Visibility = ViewStates.Visible;
                return;
            }
            if (_surveyEntry.IsSurveyUpdateAvailable)
            {
                _lblSurveyStatus.Text = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.survey_update_available);
                _llaySurveyStatus.Background = AndroidUtils.GetColorDrawable(Resource.Color.mediaSurveyTileLightBlue);
                _llaySurveyStatus.Visibility = ViewStates.Visible;
            }
        }

        private ISpanned CreateStyledHtml(string description)
        {
            try
            {
                ISpanned span;
                // From API level N the overload with FromHtmlOptions is used in legacy mode, and
                // older versions use the overload without flags. Both pass an HtmlParser as the
                // tag handler and no image getter.
                if (AndroidUtils.CheckSupports(Android.OS.BuildVersionCodes.N))
                    span = Html.FromHtml(description, FromHtmlOptions.ModeLegacy, null, new HtmlParser());
                else
                    span = Html.FromHtml(description, null, new HtmlParser());

                // Trimming runs on the builder MakeLinksClickable returns, so the links are
                // already converted when the trailing newlines are cut.
                span = MakeLinksClickable(span);
                span = RemoveTrailingNewLineChars(span);
                return span;
            }
            catch (Exception e)
            {
                // A parse or span failure is logged, and the description falls back to empty text
                // instead of throwing out of the bind.
                EventLogger.AppError("Failed to parse html description", e, false);
                return new SpannableString("");
            }
        }

        /// <summary>
        /// A ClickableSpan whose tap runs the Click delegate with the tapped view; if Click is
        /// unset, a tap does nothing.
        /// </summary>
        private class ClickableLinkSpan : ClickableSpan
        {
            public System.Action<View> Click;

            public override void OnClick(View widget)
            {
                Click?.Invoke(widget);
            }
        }

        private SpannableStringBuilder MakeLinksClickable(ISpanned html)
        {
            var strBuilder = new SpannableStringBuilder(html);
            // Finds every URLSpan in the parsed text; html and its builder copy have the same
            // length, so the range covers all of it.
            Object[] spanned = strBuilder.GetSpans(0, html.Length(), Java.Lang.Class.FromType(typeof(URLSpan)));
            foreach (URLSpan span in spanned)
            {
                var clickableSpan = new ClickableLinkSpan();
                // foreach gives each pass its own span variable, so each link opens its own URL
                // and not the last link's.
                clickableSpan.Click += (v) =>
                {
                    AndroidUtils.OpenUrlInCustomTabsWithFallback(_activity, _activity.FragmentManager, span.URL);
                };
                var start = strBuilder.GetSpanStart(span);
                var end = strBuilder.GetSpanEnd(span);
                var flags = strBuilder.GetSpanFlags(span);
                // The new span takes the old one's start, end and flags before the URLSpan is
                // removed. A link over characters 6 to 10 therefore stays on 6 to 10, but its tap
                // now goes to OpenUrlInCustomTabsWithFallback.
                strBuilder.SetSpan(clickableSpan, start, end, flags);
                strBuilder.RemoveSpan(span);
            }
            return strBuilder;
        }

        private ISpanned RemoveTrailingNewLineChars(ISpanned text)
        {
            // Cuts one trailing '\n' per pass until none remain, so "Hello\n\n" becomes "Hello";
            // empty or newline-only text ends up empty. The cast relies on a sub-sequence of
            // spanned text being spanned.
            while (text.Length() > 0 && text.CharAt(text.Length() - 1) == '\n')
            {
                text = (ISpanned)text.SubSequenceFormatted(0, text.Length() - 1);
            }
            return text;
        }
    }

    #endregion
}
