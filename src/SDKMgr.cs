/*
 * Enables the SDK flag, adds FenvebexSDK to this object so that its Awake runs, then announces
 * that SDK loading is done.
 */
using UnityEngine;

public class SDKMgr : MonoBehaviour
{
    internal static bool CanUseFenvebex = false;
    internal static bool CanUsePush = false;
    internal static bool PushEnable = false;

    void Awake()
    {
        CanUseFenvebex = true;  //是否初始化SDK
        gameObject.AddComponent<FenvebexSDK>();
        EventMgr.Instance.DispatchEvent(new CoreEvent<lodingState>((int)ECoreEventType.EID_ChangeLoadingState, lodingState.SDKLoadDone)); //SDK启动完成     
    }
}
