/*
 * Shows a settings row whose switch mirrors a stored device preference for connecting over mobile
 * data, and saves each toggle. OnBindView reads the stored text under the key
 * "devprefkeys_cellulardata" and parses it to set the switch. OnCellularChecked writes the new
 * state back under the same key and then asks MainApplication.NetworkManager to update its
 * connection info, so the value is stored before that update runs.
 */
using Android.Content;
using Android.Preferences;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;

namespace com.lormenia.selfcompapp.preferences
{
    [Android.Runtime.Register("com.lormenia.selfcompapp.preferences.CellularDataPreference")]
    public class CellularDataPreference : Preference
    {
        public CellularDataPreference(Context context)
            : base(context)
        {
            Initialize();
        }

        public CellularDataPreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Both constructors route here, so the custom layout applies however the preference is
            // created; that layout must contain txt_title and toggle for OnBindView to find them.
            LayoutResource = Resource.Layout.settings_list_item_cellular_toggle;
        }

        protected override void OnBindView(View view)
        {
            base.OnBindView(view);

            var title = view.FindViewById<TextView>(Resource.Id.txt_title);
            title.Text = CoreLibrary.App.SelfCompMobile.Instance.GetService<CoreLibrary.App.BaseStringService>().GetString(Resource.String.settings_btn_connect_with_mobiledata);
            var pref = new CoreLibrary.Data.DevicePrefDataManager().GetPref("devprefkeys_cellulardata", true);
            var toggle = view.FindViewById<SwitchCompat>(Resource.Id.toggle);
            // bool.Parse accepts the "True"/"False" text that OnCellularChecked stores through
            // bool.ToString; any other stored text throws FormatException.
            toggle.Checked = bool.Parse(pref.Value);
            toggle.CheckedChange += OnCellularChecked;
        }

        private void OnCellularChecked(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var pref = new CoreLibrary.Data.Model.DevicePref {Key = "devprefkeys_cellulardata", Value = e.IsChecked.ToString()};
            new CoreLibrary.Data.DevicePrefDataManager().SetPref(pref);

            MainApplication.NetworkManager.UpdateConnectionInfo();
        }
    }
}
