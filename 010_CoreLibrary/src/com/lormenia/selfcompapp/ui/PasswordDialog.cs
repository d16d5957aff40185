/*
 * Asks for a password in a masked text field and reports the entry through the Submit event.
 * NewInstance stores the message, submit and cancel string resource ids in the arguments. They are
 * saved with the instance state and read back in OnCreate, so OnCreateDialog can label the dialog
 * after the fragment is recreated. Both buttons hide the soft keyboard, and only the submit button
 * raises Submit with the entered text.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AlertDialog = Android.App.AlertDialog;
using InputTypes = Android.Text.InputTypes;

namespace com.lormenia.selfcompapp.ui
{
    public class PasswordDialog : DialogFragment
    {
        private static readonly string TitleIdKey = "titleid";
        private static readonly string SubmitIdKey = "submitid";
        private static readonly string CancelIdKey = "cancelid";
        private int _titleId;
        private int _submitId;
        private int _cancelId;

        private EditText _textEntry;

        /// <summary>
        /// Raised only by the submit button, after the keyboard has been hidden.
        /// </summary>
        public event EventHandler<PasswordEventArgs> Submit;

        public static PasswordDialog NewInstance(int titleId, int submitId, int cancelId)
        {
            var bundle = new Bundle();
            bundle.PutInt(TitleIdKey, titleId);
            bundle.PutInt(SubmitIdKey, submitId);
            bundle.PutInt(CancelIdKey, cancelId);

            return new PasswordDialog {Arguments = bundle};
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutInt(TitleIdKey, _titleId);
            outState.PutInt(SubmitIdKey, _submitId);
            outState.PutInt(CancelIdKey, _cancelId);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A null bundle means a fresh creation, so the ids come from NewInstance's arguments;
            // otherwise they come from OnSaveInstanceState.
            if (savedInstanceState == null)
            {
                var args = Arguments;

                _titleId = args.GetInt(TitleIdKey);
                _submitId = args.GetInt(SubmitIdKey);
                _cancelId = args.GetInt(CancelIdKey);
            }
            else
            {
                _titleId = savedInstanceState.GetInt(TitleIdKey);
                _submitId = savedInstanceState.GetInt(SubmitIdKey);
                _cancelId = savedInstanceState.GetInt(CancelIdKey);
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var view = Activity.LayoutInflater.Inflate(Resource.Layout.main_dialog_password, null, false);

            _textEntry = view.FindViewById<EditText>(Resource.Id.txt_password);
            // Plain text input combined with a password transformation shows each typed character
            // masked.
            _textEntry.InputType = InputTypes.ClassText;
            _textEntry.TransformationMethod = new PasswordTransformationMethod();
            _textEntry.RequestFocus();
            _textEntry.ContentDescription = "passworddialog_txt_password";

            var dialogPassword = new AlertDialog.Builder(Activity)
                .SetMessage(Resources.GetString(_titleId))
                .SetPositiveButton(Resources.GetString(_submitId), OnSubmitClicked)
                .SetNegativeButton(Resources.GetString(_cancelId), OnCancel)
                .SetView(view)
                .Create();

            // Asks the window to show the keyboard when the dialog appears, so the focused field
            // can be typed into at once.
            dialogPassword.Window.SetSoftInputMode(SoftInput.StateVisible);

            return dialogPassword;
        }

        public override void OnStart()
        {
            // The buttons are looked up after base.OnStart, once the dialog is shown, because
            // AlertDialog.GetButton returns null before that.
            base.OnStart();

            ((AlertDialog)Dialog).GetButton((int)DialogButtonType.Positive).ContentDescription = "passworddialog_btn_submit";
            ((AlertDialog)Dialog).GetButton((int)DialogButtonType.Negative).ContentDescription = "passworddialog_btn_cancel";
        }

        private void OnSubmitClicked(object sender, DialogClickEventArgs args)
        {
            HideKeyboard();
            // The text is read at click time, and Submit is skipped when it has no subscriber.
            Submit?.Invoke(this, new PasswordEventArgs {Password = _textEntry.Text});
        }

        private void OnCancel(object sender, DialogClickEventArgs args)
        {
            HideKeyboard();
        }

        private void HideKeyboard()
        {
            var inputManager = (Android.Views.InputMethods.InputMethodManager)
                MainApplication.AppContext.GetSystemService(Context.InputMethodService);
            // The entry field's window token identifies whose keyboard to hide, so this relies on
            // OnCreateDialog having set _textEntry.
            inputManager.HideSoftInputFromWindow(_textEntry.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
        }

        public class PasswordEventArgs : EventArgs
        {
            public string Password { get; set; }
        }
    }
}
