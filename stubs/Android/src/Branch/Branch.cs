// Stands in for the Branch deep-link SDK (BranchXamarinSDK): a service that answers every session with no session data.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace BranchXamarinSDK
{
    public interface IBranchSessionInterface
    {
        void InitSessionComplete(Dictionary<string, object> data);
        void SessionRequestError(BranchError error);
    }

    public class BranchError
    {
        public BranchError(int errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public int ErrorCode { get; }
        public string ErrorMessage { get; }
    }

    public enum BranchEventType
    {
        ADD_TO_CART, ADD_TO_WISHLIST, VIEW_CART, INITIATE_PURCHASE, ADD_PAYMENT_INFO, PURCHASE, SPEND_CREDITS,
        SEARCH, VIEW_ITEM, VIEW_ITEMS, RATE, SHARE, COMPLETE_REGISTRATION, COMPLETE_TUTORIAL, ACHIEVE_LEVEL,
        UNLOCK_ACHIEVEMENT,
    }

    public class BranchEvent
    {
        public BranchEvent(BranchEventType eventType)
            : this(eventType.ToString())
        {
            IsStandard = true;
        }

        public BranchEvent(string eventName)
        {
            Name = eventName;
        }

        public string Name { get; }
        public bool IsStandard { get; }
        public Dictionary<string, string> CustomData { get; } = new Dictionary<string, string>();

        public void AddCustomData(string key, string value) => CustomData[key] = value;
    }

    public class Branch
    {
        private static readonly Branch Instance = new Branch();

        /// <summary>The events the app sent, oldest first.</summary>
        public List<BranchEvent> SentEvents { get; } = new List<BranchEvent>();

        public static Branch GetInstance() => Instance;

        public void SendEvent(BranchEvent branchEvent)
        {
            lock (SentEvents)
            {
                // The event is only kept in this list, while the real SDK sends it to Branch's
                // servers.
                SentEvents.Add(branchEvent);
            }
        }
    }

    public static class BranchAndroid
    {
        public static Branch GetAutoInstance(Context context) => Branch.GetInstance();

        /// <summary>Starts a session: the service answers on the main thread with no session data.</summary>
        public static void Init(Context context, string branchKey, IBranchSessionInterface callback)
        {
            // The branch key is ignored and the callback always gets an empty dictionary and never
            // an error, while the real SDK asks Branch's servers for the session's link data.
            new Handler(Looper.MainLooper).Post(() => callback.InitSessionComplete(new Dictionary<string, object>()));
        }
    }
}
