/*
 * Wraps the native Android popup event manager. The constructor gets the current Unity activity
 * and creates the Java object, passing it that activity and a Java-side adapter around the given
 * Unity listener.
 */
using UnityEngine;
using Prime31;

namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager {
	// Native Plugin Interface
	internal class LiveOpsPopupEventManagerPlugin {
		
		/// <summary>
		/// Holds the created Java object for the lifetime of this wrapper.
		/// </summary>
		AndroidJavaObject popupEventMgrAndroidObject;
		
		public LiveOpsPopupEventManagerPlugin(IgawLiveOpsPopupUnityEventListener listener) {
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			
			AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			
			popupEventMgrAndroidObject = new AndroidJavaObject("com.igaworks.unity.plugin.IgawLiveOpsPopupEventManager",
			                                                   new object[] { currentActivity, new AJPLiveOpsPopupUnityEventListener(listener) });
		}
	}
}
