/*
 * Shows a non-cancellable dialog with a title and a determinate progress bar that callers advance
 * through AddProgress. The title's resource id travels in the fragment arguments and is also
 * written to the saved instance state. OnCreate restores it from whichever is present, and
 * OnCreateDialog then builds the title from it.
 */
using Android.App;
using Android.OS;
using CoreLibrary.App;
using Android.Widget;
using AlertDialog = Android.App.AlertDialog;

namespace com.lormenia.selfcompapp.ui
{
    public class DurationProgressDialog : DialogFragment
    {
        private static readonly string TitleIdKey = "titleid";
        private int _titleId;
        private DeterminateProgressBar _detProgressBar;

        public static DurationProgressDialog NewInstance(int titleId)
        {
            var bundle = new Bundle();
            bundle.PutInt(TitleIdKey, titleId);

            return new DurationProgressDialog { Arguments = bundle };
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutInt(TitleIdKey, _titleId);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A null bundle means a fresh creation, so the id comes from the arguments set in
            // NewInstance; otherwise it comes from what OnSaveInstanceState wrote.
            if (savedInstanceState == null)
            {
                var args = Arguments;
                _titleId = args.GetInt(TitleIdKey);
            }
            else
            {
                _titleId = savedInstanceState.GetInt(TitleIdKey);            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var view = Activity.LayoutInflater.Inflate(Resource.Layout.progress_with_horizontal_bar_incomplete_dialog, null, false);

            _detProgressBar = view.FindViewById<DeterminateProgressBar>(Resource.Id.progressBar);

            var dialog = new AlertDialog.Builder(Activity)
                .SetView(view)
                .SetTitle(SelfCompMobile.Instance.GetService<BaseStringService>().GetStringWithProgress(_titleId))
                .SetCancelable(false)
                .Create();

            dialog.SetCanceledOnTouchOutside(false);
            // Both the dialog and the fragment are marked non-cancellable, so neither the back key
            // nor a touch outside closes it.
            Cancelable = false;

            return dialog;
        }

        public void AddProgress(int additionalProgress)
        {
            // Calls made before OnCreateDialog has found the bar are ignored.
            _detProgressBar?.AddProgress(additionalProgress);
        }
    }
}
