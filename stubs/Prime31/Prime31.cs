// Stand-in for the Prime31 plug-ins: AdMob (banner state, interstitial ready after a request),
// Tapjoy (calls recorded, placements available after a request) and Google Play Games
// (authenticate signs in; snapshots kept by name; scores and achievements recorded).
using System.Collections.Generic;

namespace Prime31
{
    public enum AdMobAndroidAd { phone320x50 }
    public enum AdMobAdPlacement { BottomCenter }
    public enum GPGSnapshotConflictPolicy { LastKnownGood }

    public static class AdMobAndroid
    {
        public static bool bannerCreated, bannerHidden, interstitialReady;
        public static int interstitialsShown;

        public static void Reset() { bannerCreated = bannerHidden = interstitialReady = false; interstitialsShown = 0; }
        public static void createBanner(string unitId, AdMobAndroidAd type, AdMobAdPlacement placement) { bannerCreated = true; bannerHidden = false; }
        public static void hideBanner(bool hide) { bannerHidden = hide; }
        /// <summary>
        /// The interstitial counts as ready as soon as it is requested, with no ad loaded, and the
        /// unit id is ignored.
        /// </summary>
        public static void requestInterstitial(string unitId) { interstitialReady = true; }
        public static bool isInterstitialReady() { return interstitialReady; }
        public static void displayInterstitial()
        {
            if (!interstitialReady) return;
            interstitialReady = false;
            interstitialsShown++;
        }
    }

    public static class Tapjoy
    {
        public static readonly List<string> calls = new List<string>();
        static readonly HashSet<string> requested = new HashSet<string>();

        public static void Reset() { calls.Clear(); requested.Clear(); }
        public static void init(string sdkKey, bool debug, object options) { calls.Add("init"); }
        public static void requestPlacement(string name) { requested.Add(name); calls.Add("requestPlacement " + name); }
        /// <summary>
        /// Content counts as available for any placement once it has been requested, with no check
        /// that the ad network has filled it.
        /// </summary>
        public static bool isPlacementContentAvailable(string name) { return requested.Contains(name); }
        public static void showPlacementContent(string name) { calls.Add("showPlacementContent " + name); }
        public static void getCurrencyBalance() { calls.Add("getCurrencyBalance"); }
        public static void spendCurrency(int amount) { calls.Add("spendCurrency " + amount); }
    }

    public class GPGPlayerInfo
    {
        public string name;
    }

    public static class PlayGameServices
    {
        static bool signedIn;
        public static readonly Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();
        public static readonly List<KeyValuePair<string, long>> scores = new List<KeyValuePair<string, long>>();
        public static readonly List<string> achievements = new List<string>();
        public static readonly List<string> shown = new List<string>();
        public static string playerName = "Local Player";

        public static void Reset() { signedIn = false; snapshots.Clear(); scores.Clear(); achievements.Clear(); shown.Clear(); }
        public static bool isSignedIn() { return signedIn; }
        /// <summary>
        /// Signing in succeeds at once, with no sign-in screen and no result event.
        /// </summary>
        public static void authenticate() { signedIn = true; }
        public static void showAchievements() { shown.Add("achievements"); }
        public static void showLeaderboards() { shown.Add("leaderboards"); }
        public static void showLeaderboard(string id) { shown.Add(id); }
        public static void submitScore(string id, long score, string tag) { scores.Add(new KeyValuePair<string, long>(id, score)); }
        public static void unlockAchievement(string id, bool showsCompletion) { achievements.Add(id); }
        /// <summary>
        /// createIfMissing, description and the conflict policy are ignored, and the data is
        /// dropped when not signed in.
        /// </summary>
        public static void saveSnapshot(string name, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy policy)
        {
            if (signedIn) snapshots[name] = data;
        }
        /// <summary>The result reaches the game later by message (loadend/loadend_error), as the plug-in sends it.</summary>
        public static void loadSnapshot(string name) { shown.Add("loadSnapshot " + name); }
        public static GPGPlayerInfo getLocalPlayerInfo() { return signedIn ? new GPGPlayerInfo { name = playerName } : null; }
    }
}

/// <summary>Stand-in for Google's in-app billing plug-in: it answers unpaid, a purchase never completes.</summary>
public static class GoogleIAB
{
    public static readonly List<string> purchasesAsked = new List<string>();

    /// <summary>
    /// init and queryInventory do nothing here, so none of the plug-in's billing events follow
    /// them.
    /// </summary>
    public static void init(string publicKey) { }
    public static void queryInventory(string[] skus) { }
    public static void purchaseProduct(string sku) { purchasesAsked.Add(sku); }
}
