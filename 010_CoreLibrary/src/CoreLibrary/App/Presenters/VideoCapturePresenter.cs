/*
 * Turns a DeepLinkSyncStarted message into the MandatoryVideoStopRequired event, so subscribers
 * learn they must stop video capture when a deep-link sync begins.
 */
using CoreLibrary.App.MessageSystem;
using System;
using System.Collections.Generic;

namespace CoreLibrary.App.Presenters
{
    public class VideoCapturePresenter : BasePresenter
    {
        public event EventHandler MandatoryVideoStopRequired;
        
        public VideoCapturePresenter() { }
        
        public override void InitializePresenter() { }

        public override void ProcessMessage(Message param)
        {
            if (param.MessageType == MessageType.DeepLinkSyncStarted)
            {
                MandatoryVideoStopRequired?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds a new list on every read, naming the only type ProcessMessage acts on.
        /// </summary>
        public override List <MessageType> ReceiveTypes => new List<MessageType>() {
            MessageType.DeepLinkSyncStarted
        };
    }
}
