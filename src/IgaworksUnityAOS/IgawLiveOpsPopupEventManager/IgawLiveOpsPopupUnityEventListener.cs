/*
 * An internal interface with two parameterless popup callbacks: click and cancel.
 */
namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
    interface IgawLiveOpsPopupUnityEventListener
    {
        void onPopupClick();
        void onCancelPopupBtnClick();
    }
}
