/*
 * Shows a non-cancellable dialog that counts down from a given number, with the number, a message,
 * an animated ring and one confirm button. Initialize creates an IntervalTimer and a UiHandler.
 * OnCreateDialog builds the view, starts the ring through the handler and starts the timer. Each
 * timer tick lowers _countdownTime and posts the new text. When the timer finishes, the dialog is
 * dismissed; pressing the button stops the timer and raises Ok. OnDismiss releases the handler and
 * disposes the timer.
 */
using System;
using CoreLibrary.Utils;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using AlertDialog = Android.App.AlertDialog;

namespace com.lormenia.selfcompapp.ui
{
    public class TimerDialog : DialogFragment
    {
        public EventHandler<EventArgs> Ok;

        private int _titleId;
        private int _yesId;
        private int _countdownTime;
        private TextView _timerText;
        private TextView _timerMessage;

        private IntervalTimer _intervalTimer;
        private UiHandler _uiHandler;
        private Button _btnYes;
        private ImageView _arcImageView;

        public TimerDialog(int titleId, int yesId, int countdownTime)
        {
            Initialize(titleId, yesId, countdownTime);
        }

        private void Initialize(int titleId, int yesId, int countdownTime)
        {
            _titleId = titleId;
            _yesId = yesId;
            _countdownTime = countdownTime;

            // Created in the constructor, so both callbacks exist before OnCreateDialog starts the
            // timer.
            _intervalTimer = new IntervalTimer(HandleTimerAction, HandleTimerFinished);
            _uiHandler = new UiHandler(GetType());
            _uiHandler.CreateHandler();
        }

        public override Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            var view = Activity.LayoutInflater.Inflate(Resource.Layout.timer_dialog, null, false);

            _timerText = view.FindViewById<TextView>(Resource.Id.timerText);
            _timerText.Text = _countdownTime.ToString();

            _timerMessage = view.FindViewById<TextView>(Resource.Id.timerMessage);
            _timerMessage.Text = Resources.GetString(_titleId);

            // Ring with a 10 dp stroke, drawn in the accent colour over the background colour.
            var drawable = CountdownDrawable.Instance(Activity, com.lormenia.selfcompapp.utils.AndroidUtils.GetColor(Resource.Color.timer_dialog_accent),
                com.lormenia.selfcompapp.utils.AndroidUtils.GetColor(Resource.Color.timer_dialog_background), 10);
            _arcImageView = view.FindViewById<ImageView>(Resource.Id.arcView);
            _arcImageView.SetImageDrawable(drawable);

            // The ring always animates for the ten seconds set in
            // CountdownDrawableAnimatorFactory, whatever _countdownTime is.
            _uiHandler.PostUi(() => drawable.Start());

            _btnYes = view.FindViewById<Button>(Resource.Id.buttonTimerYes);
            _btnYes.Text = Resources.GetString(_yesId);
            _btnYes.Click += OnYesClicked;
            _btnYes.ContentDescription = "timerdialog_btn_yes";

            var dialog = new AlertDialog.Builder(Activity)
                .SetCancelable(false)
                .SetView(view)
                .Create();

            dialog.SetCanceledOnTouchOutside(false);
            Cancelable = false;

            // Started with the countdown value and 1000 as arguments, only after the text view
            // that the ticks update has been found.
            _intervalTimer.Start(_countdownTime, 1000);

            return dialog;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);

            // The null checks and the reset fields mean a second dismissal does nothing here.
            if (_uiHandler != null)
            {
                _uiHandler.ReleaseHandler();
                _uiHandler = null;
            }

            if (_intervalTimer != null)
            {
                _intervalTimer.Dispose();
                _intervalTimer = null;
            }
        }

        private void OnYesClicked(object sender, EventArgs e)
        {
            if (_intervalTimer != null)
            {
                // The countdown is stopped before Ok is raised, so no later tick changes the text.
                _intervalTimer.Stop(false);
            }

            if (Ok != null)
            {
                Ok(this, EventArgs.Empty);
                Dismiss();
            }
        }

        private void HandleTimerAction(int obj)
        {
            _countdownTime--;
            // The text change is posted through the UI handler instead of being set directly
            // inside the timer callback.
            _uiHandler.PostUi(() => _timerText.Text = _countdownTime.ToString());
        }

        private void HandleTimerFinished()
        {
            _intervalTimer.Stop(false);
            Dismiss();
        }
    }
}
