/*
 * A non-cancelable yes/no dialog built from string resource ids or a literal message, reporting
 * the choice through the Ok and Cancel events. Its ids and message are written to the
 * saved-instance bundle and read back in OnCreateDialog, so a recreated fragment rebuilds the same
 * dialog. The event subscriptions are not part of that bundle.
 */
using Android.App;
using Android.Content;
using Android.OS;
using System;

namespace com.lormenia.selfcompapp.ui
{
    public class ConfirmDialog : DialogFragment
    {
        private int _titleId;
        private int _yesId;
        private int _noId;

        public event EventHandler<EventArgs> Ok;
        public event EventHandler<EventArgs> Cancel;

        private string _titleString;

        public string PositiveBtnContentDesc { get; set; }
        public string NegativeBtnContentDesc { get; set; }

        public ConfirmDialog()
        {
            Initialize(0, 0, 0);
        }

        public ConfirmDialog(int titleId, int yesId, int noId)
        {
            Initialize(titleId, yesId, noId);
        }

        /// <summary>
        /// A non-empty titleString takes precedence over titleId when the message is chosen.
        /// </summary>
        public ConfirmDialog(string titleString, int yesId, int noId)
        {
            Initialize(0, yesId, noId);
            _titleString = titleString;
        }

        /// <summary>
        /// With noId 0 the dialog has only the positive button, and OnYesClicked dismisses it after
        /// raising Ok.
        /// </summary>
        public ConfirmDialog(int titleId, int yesId)
        {
            Initialize(titleId, yesId, 0);
        }

        private void Initialize(int titleId, int yesId, int noId)
        {
            _titleId = titleId;
            _yesId = yesId;
            _noId = noId;
            _titleString = "";
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt("titleId", _titleId);
            outState.PutInt("yesId", _yesId);
            outState.PutInt("noId", _noId);
            outState.PutString("titleString", _titleString);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            if (savedInstanceState != null)
            {
                _titleId = savedInstanceState.GetInt("titleId");
                _yesId = savedInstanceState.GetInt("yesId");
                _noId = savedInstanceState.GetInt("noId");
                _titleString = savedInstanceState.GetString("titleString");
            }

            // The message and the positive label are looked up by id unless titleString is
            // non-empty. A dialog made with the parameterless constructor therefore needs its
            // values restored from the bundle before this runs.
            var builder = new AlertDialog.Builder(Activity)
                .SetMessage(!string.IsNullOrEmpty(_titleString) ? _titleString : Resources.GetString(_titleId))
                .SetPositiveButton(Resources.GetString(_yesId), OnYesClicked)
                .SetCancelable(false);

            if (_noId > 0)
            {
                builder = builder.SetNegativeButton(Resources.GetString(_noId), OnNoClicked);
            }

            AlertDialog dialog = builder.Create();
            dialog.SetCanceledOnTouchOutside(false);
            // Together with SetCancelable and SetCanceledOnTouchOutside, this means back presses
            // and outside touches leave the dialog open.
            Cancelable = false;

            return dialog;
        }

        /// <summary>
        /// The buttons are fetched from the shown dialog, and their content descriptions fall back
        /// to fixed text when the properties are empty.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            ((AlertDialog)Dialog).GetButton((int)DialogButtonType.Positive).ContentDescription = String.IsNullOrEmpty(PositiveBtnContentDesc) ? "confirmdialog_btn_yes" : PositiveBtnContentDesc;

            if (_noId > 0)
            {
                ((AlertDialog)Dialog).GetButton((int)DialogButtonType.Negative).ContentDescription = String.IsNullOrEmpty(NegativeBtnContentDesc) ? "confirmdialog_btn_no" : NegativeBtnContentDesc;
            }
        }

        private void OnYesClicked(object sender, DialogClickEventArgs args)
        {
            // With no Ok subscriber, the click raises nothing and does not call Dismiss.
            if (Ok != null)
            {
                Ok(this, EventArgs.Empty);

                if (_noId == 0)
                {
                    Dismiss();
                }
            }
        }

        private void OnNoClicked(object sender, DialogClickEventArgs args)
        {
            if (Cancel != null)
            {
                Cancel(this, EventArgs.Empty);
            }
        }
    }
}
