/*
 * Shows the event log entries supplied by the presenter as a scrolling list, one row per entry.
 * InitContentView reads the logs once from the presenter and hands them to a private ArrayAdapter,
 * whose GetView and GetDropDownView both bind rows through one shared method. Each row shows the
 * creation timestamp, the message with its properties on a second line, and the exception text.
 * Rows are tinted by log type and by row parity. The list is a snapshot: nothing here reloads it
 * after the view is built.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lormenia.SurveyEngine.Mobile;
using CoreLibrary.App.Presenters;
using CoreLibrary.Data.Model;
using Lormenia.Capi.Mobile.Common;
using static Android.Widget.AdapterView;
using System;
using System.Collections.Generic;
using CoreLibrary.App.Configs;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App.MessageSystem;
using com.lormenia.selfcompapp.activities;

namespace com.lormenia.selfcompapp.fragments
{
    public class ActivityLogFragment : BasePresenterFragment<EventLogPresenter>
    {
        public override string CustomTag
        {
            get { return "ActivityLogFragment"; }
        }

        public override int LayoutId
        {
            get { return Resource.Layout.activity_log_fragment; }
        }

        protected override void InitContentView(View rootView, LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The log list is read once here and passed both to the base ArrayAdapter and to the
            // adapter's own field, so both see the same entries.
            ActivityLogListAdapter logAdapter = new ActivityLogListAdapter(Activity, Presenter, Presenter.GetEventLogs());
            ListView logListView = rootView.FindViewById<ListView>(Resource.Id.activity_log_fragment_log_list);
            logListView.Adapter = logAdapter;
        }

        private class ActivityLogListAdapter : ArrayAdapter<EventLog>
        {
            private Context _context;
            private IList<EventLog> _itemList;
            private EventLogPresenter _presenter;

            public ActivityLogListAdapter(Context context, EventLogPresenter presenter, IList<EventLog> itemList) : base(context, Resource.Layout.log_fragment_list_item, itemList)
            {
                _itemList = itemList;
                _context = context;
                _presenter = presenter;
            }

            /// <summary>
            /// Row ids are just positions, so an entry's id changes if the list changes.
            /// </summary>
            public override long GetItemId(int position)
            {
                return position;
            }

            /// <summary>
            /// Count comes from the same list that rows are read from, so every position passed to
            /// GetCustomView indexes into it directly.
            /// </summary>
            public override int Count
            {
                get { return _itemList.Count; }
            }

            public override View GetDropDownView(int position, View convertView, ViewGroup parent)
            {
                return GetCustomView(position, convertView, parent);
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                return GetCustomView(position, convertView, parent);
            }

            private View GetCustomView(int position, View convertView, ViewGroup parent)
            {
                LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
                // A recycled row is reused as is. Every text field and the background are set
                // again below, so nothing from the row's previous entry remains visible.
                View view = convertView ?? inflater.Inflate(Resource.Layout.log_fragment_list_item, parent, false);

                EventLog log = _itemList[position];

                TextView occurrenceText = view.FindViewById<TextView>(Resource.Id.log_fragment_list_item_occurrence);
                // Date and time use the current culture's short date and long time patterns,
                // wrapped in square brackets.
                occurrenceText.Text = string.Format("[{0} {1}]", log.Created.ToShortDateString(), log.Created.ToLongTimeString());

                TextView messageText = view.FindViewById<TextView>(Resource.Id.log_fragment_list_item_message);
                // The properties go on a second line under the message.
                messageText.Text = string.Format("{0}\n{1}", log.Message, log.Properties);

                TextView exceptionText = view.FindViewById<TextView>(Resource.Id.log_fragment_list_item_exception);
                exceptionText.Text = log.Exception;

                //根据log类型，输出不同背景颜色
                if (log.Type == CommonConstants.EventLogType.Error)
                {
                    // Error entries get the error colour at any position; only the other entries
                    // alternate.
                    view.SetBackgroundResource(Resource.Color.log_bg_error);
                }
                else
                {
                    //每隔一行颜色不同
                    if (position % 2 == 0)
                    {
                        // Parity is by position: rows 0 and 2 take the even colour and row 3 the
                        // odd one. An error row in between still counts toward the parity.
                        view.SetBackgroundResource(Resource.Color.log_bg_even);
                    }
                    else
                    {
                        view.SetBackgroundResource(Resource.Color.log_bg_odd);
                    }
                }

                return view;
            }
        }
    }
}
