/*
 * Supplies the subject and body text for a feedback email. The body embeds the device id from the
 * IDeviceManager service and leaves blank lines for the user's description. No messages are
 * received.
 */
using CoreLibrary.App.MessageSystem;
using System.Collections.Generic;

namespace CoreLibrary.App.Presenters
{
    public class SettingsPresenter : BasePresenter
    {
        public override List<MessageType> ReceiveTypes => new List<MessageType>();

        public override void InitializePresenter() { }
        public override void ProcessMessage(Message param) { }

        public string GetEmailSubject(string appName)
        {
            return $"{appName} app: feedback";
        }

        public string GetEmailBody()
        {
            var deviceId = SelfCompMobile.Instance.GetService<IDeviceManager>().DeviceId;
            // The verbatim string keeps its line breaks and leading tabs, so the indentation
            // appears in the email body exactly as written.
            var body = $@"---------------------------
								App Device Information
								id: {deviceId}
								----------------------------

								Please describe the problem you are having below:


								Thank you!";
            return body;
        }
    }
}
