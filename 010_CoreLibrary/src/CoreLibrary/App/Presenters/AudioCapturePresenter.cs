/*
 * Turns a DeepLinkSyncStarted message into the MandatoryAudioStopRequired event, so subscribers
 * learn they must stop audio capture when a deep-link sync begins.
 */
using CoreLibrary.App.MessageSystem;
using System;
using System.Collections.Generic;

namespace CoreLibrary.App.Presenters
{
    public class AudioCapturePresenter : BasePresenter
    {
        public event EventHandler MandatoryAudioStopRequired;
        
        public AudioCapturePresenter() { }
        
        public override void InitializePresenter() { }

        public override void ProcessMessage(Message param)
        {
            if (param.MessageType == MessageType.DeepLinkSyncStarted)
            {
                MandatoryAudioStopRequired?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds a new list on every read, naming the only type ProcessMessage acts on.
        /// </summary>
        public override List<MessageType> ReceiveTypes => new List<MessageType>() {
            MessageType.DeepLinkSyncStarted
        };
    }
}
