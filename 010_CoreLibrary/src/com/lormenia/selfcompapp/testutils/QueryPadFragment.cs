/*
 * Test dialog that runs a typed SQL query and shows the result as JSON. The user enters a query,
 * its arguments and the fields to read; each list is split on commas, or on spaces when there are
 * none, and QueryPadDataManager runs the query. The buttons clear the inputs or close the dialog,
 * and every control gets a fixed content description for lookup by tests.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.lormenia.selfcompapp.testutils
{
    public class QueryPadFragment : DialogFragment
    {
        private Button _btnQuery;
        private Button _btnClear;
        private Button _btnClose;
        private EditText _txtQuery;
        private EditText _txtArgs;
        private EditText _txtFields;
        private EditText _txtResult;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout defines all seven controls looked up below by id.
            var view = inflater.Inflate(Resource.Layout.fragment_querypad, container);

            _btnQuery = view.FindViewById<Button>(Resource.Id.devoption_querypad_btn_query);
            _btnClear = view.FindViewById<Button>(Resource.Id.devoption_querypad_btn_clear);
            _btnClose = view.FindViewById<Button>(Resource.Id.devoption_querypad_btn_close);

            _txtQuery = view.FindViewById<EditText>(Resource.Id.devoption_querypad_txt_query);
            _txtArgs = view.FindViewById<EditText>(Resource.Id.devoption_querypad_txt_args);
            _txtFields = view.FindViewById<EditText>(Resource.Id.devoption_querypad_txt_fields);
            _txtResult = view.FindViewById<EditText>(Resource.Id.devoption_querypad_txt_result);

            // Removing each handler before adding it keeps at most one subscription per button.
            _btnQuery.Click -= OnQueryClicked;
            _btnQuery.Click += OnQueryClicked;

            _btnClear.Click -= OnClearClicked;
            _btnClear.Click += OnClearClicked;

            _btnClose.Click -= OnCloseClicked;
            _btnClose.Click += OnCloseClicked;

            // Test attributes
            _btnQuery.ContentDescription = "devoption_querypad_btn_query";
            _btnClear.ContentDescription = "devoption_querypad_btn_clear";
            _btnClose.ContentDescription = "devoption_querypad_btn_close";

            _txtQuery.ContentDescription = "devoption_querypad_txt_query";
            _txtArgs.ContentDescription = "devoption_querypad_txt_args";
            _txtFields.ContentDescription = "devoption_querypad_txt_fields";
            _txtResult.ContentDescription = "devoption_querypad_txt_result";

            return view;
        }

        private void OnClearClicked(object sender, EventArgs e)
        {
            Reset();
        }

        private void OnQueryClicked(object sender, EventArgs e)
        {
            // Both the query and the field list must be non-empty after trimming, or the click
            // does nothing.
            if (string.IsNullOrEmpty(_txtQuery.Text.Trim()) || string.IsNullOrEmpty(_txtFields.Text.Trim())) return;
            
            // args can be empty when query statement doesn't have WHERE. Example "SELECT TheRoute,LormeniaId FROM Participants"
            if (_txtQuery.Text.IndexOf("WHERE", StringComparison.OrdinalIgnoreCase) > 0 && string.IsNullOrEmpty(_txtArgs.Text.Trim()))
                return;

            // For example, "5, abc" and "5 abc" both give ["5", "abc"]. Empty text splits into a
            // single empty string, so args is never an empty list.
            var args = new List<string>(Array.ConvertAll(_txtArgs.Text.Contains(",") ? _txtArgs.Text.Split(',') : _txtArgs.Text.Split(' '), f => f.Trim()));
            var fields = new List<string>(Array.ConvertAll(_txtFields.Text.Contains(",") ? _txtFields.Text.Split(',') : _txtFields.Text.Split(' '), f => f.Trim()));

            // The trimmed query text is sent, while the WHERE check above looked at the untrimmed
            // text.
            var result = new QueryPadDataManager().RunQuery(_txtQuery.Text.Trim(), args, fields);
            _txtResult.Visibility = ViewStates.Visible;
            // The result is serialized with Json.NET and shown in the result box, which is made
            // visible here.
            _txtResult.Text = JsonConvert.SerializeObject(result);
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            Dismiss();
        }

        private void Reset()
        {
            // Clears every input and the result.
            _txtQuery.Text = string.Empty;
            _txtArgs.Text = string.Empty;
            _txtFields.Text = string.Empty;
            _txtResult.Text = string.Empty;
            // Invisible hides the result box but keeps its space in the layout.
            _txtResult.Visibility = ViewStates.Invisible;
        }

        public override void OnDestroyView()
        {
            // Detaches the query and clear handlers before the base class tears down the view.
            _btnQuery.Click -= OnQueryClicked;
            _btnClear.Click -= OnClearClicked;
            base.OnDestroyView();
        }
    }
}
