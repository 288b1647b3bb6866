// Stand-in for the Igaworks plug-in (Adpopcorn, Adbrix, LiveOps): calls are recorded; rewards
// come back through the delegates, which the host plays. The Android bridge is inert.
using System;
using System.Collections.Generic;

namespace IgaworksUnityAOS
{
    public static class IgaworksUnityPluginAOS
    {
        public static readonly List<string> calls = new List<string>();
        public static Action OnClosedOfferwallPage;
        public static Action<string, string, string, string, string> OnGetRewardInfo;
        public static Action<bool, string> OnDidGiveRewardItemRequestResult;

        public static void InitPlugin() { calls.Add("InitPlugin"); }

        public static class Common
        {
            public static void startApplication() { calls.Add("startApplication"); }
            public static void startSession() { calls.Add("startSession"); }
            public static void endSession() { calls.Add("endSession"); }
            public static void setUserId(string id) { calls.Add("setUserId " + id); }
            public static void setClientRewardEventListener() { calls.Add("setClientRewardEventListener"); }
            /// <summary>
            /// Only the reward key is recorded; the cv argument is dropped, whereas the plug-in
            /// hands both to its SDK.
            /// </summary>
            public static void didGiveRewardItem(string cv, string rewardKey) { calls.Add("didGiveRewardItem " + rewardKey); }
            public static void getClientPendingRewardItems() { calls.Add("getClientPendingRewardItems"); }
        }

        public static class Adpopcorn
        {
            public static void setAdpopcornOfferwallEventListener() { calls.Add("setAdpopcornOfferwallEventListener"); }
            public static void openOfferwall() { calls.Add("openOfferwall"); }
        }

        public static class LiveOps
        {
            public static void initialize() { calls.Add("LiveOps.initialize"); }
            public static void resume() { calls.Add("LiveOps.resume"); }
            public static void requestPopupResource() { calls.Add("LiveOps.requestPopupResource"); }
            public static void showPopUp(string spaceKey) { calls.Add("LiveOps.showPopUp " + spaceKey); }
        }

        public static class Adbrix
        {
            public static void buy(string name) { calls.Add("buy " + name); }
            public static void retention(string name) { calls.Add("retention " + name); }
        }
    }

    namespace IgawLiveOpsPopupEventManager
    {
        internal class AJPLiveOpsPopupUnityEventListener
        {
            readonly IgawLiveOpsPopupUnityEventListener listener;
            internal AJPLiveOpsPopupUnityEventListener(IgawLiveOpsPopupUnityEventListener listener) { this.listener = listener; }
        }
    }
}
