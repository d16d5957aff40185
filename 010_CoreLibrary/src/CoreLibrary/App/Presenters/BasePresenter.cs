/*
 * Base for presenters that receive messages from MessageHub.Open and look up localized strings.
 * Subclasses declare the message types they want in ReceiveTypes, handle them in ProcessMessage
 * and load data in InitializePresenter. RegisterMessageSystem and UnregisterMessageSystem add and
 * remove the presenter as a hub receiver.
 */
using System.Collections.Generic;
using CoreLibrary.App.MessageSystem;

namespace CoreLibrary.App.Presenters
{
    public abstract class BasePresenter : IMessageReceiver
    {
        protected BaseStringService _stringService;

        public BaseStringService StringService { get { return _stringService; } }

        /// <summary>
        /// The string service is fetched once from SelfCompMobile at construction and reused by the
        /// three GetString helpers.
        /// </summary>
        protected BasePresenter()
        {
            _stringService = SelfCompMobile.Instance.GetService<BaseStringService>();
            
        }

        public virtual void RegisterMessageSystem()
        {
            MessageHub.Open.RegisterReceiver(this);
        }

        public virtual void UnregisterMessageSystem()
        {
            MessageHub.Open.UnregisterReceiver(this);
        }

        public string GetString(object stringId)
        {
            return _stringService.GetString(stringId);
        }

        public string GetStringWithColon(object stringId)
        {
            return _stringService.GetStringWithColon(stringId);
        }

        public string GetStringWithProgress(object stringId)
        {
            return _stringService.GetStringWithProgress(stringId);
        }

        public abstract List<MessageType> ReceiveTypes { get; }

        public abstract void ProcessMessage(Message param);

        public abstract void InitializePresenter();
    }
}
