/*
 * Supplies the event log screen with the entries EventLogDataManager reports as displayable. It
 * handles no messages and needs no initialization. The list is loaded in the constructor and
 * reloaded only when PopuplateEventLogs is called.
 */
using Lormenia.Capi.Mobile.Common;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using System.Collections.Generic;

namespace CoreLibrary.App.Presenters
{
    public class EventLogPresenter : BasePresenter
    {
        private EventLogDataManager _eventLogDataManager;
        private IList<EventLog> _eventLogs;

        public EventLogPresenter()
        {
            _eventLogDataManager = new EventLogDataManager();
            _eventLogs = new List<EventLog>();

            // Loading here means GetEventLogs returns data without a separate refresh call.
            this.PopuplateEventLogs();
        }

        public override List<MessageType> ReceiveTypes
        {
            get
            {
                // Returns an empty list, so registering this presenter subscribes it to no message
                // type.
                return new List<MessageType>();
            }
        }

        public override void InitializePresenter()
        {
            //not used
        }

        public override void ProcessMessage(CoreLibrary.App.MessageSystem.Message param)
        {
            //not used
        }

        public IList<EventLog> GetEventLogs()
        {
            return _eventLogs;
        }

        public void PopuplateEventLogs()
        {
            _eventLogs = _eventLogDataManager.GetDisplayableEventLogs();
        }
    }
}
