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
        EventMgr.Instance.DispatchEvent(new GemEvent.Core.CoreEvent<lodingState>((int)CEvent.LodingSpend_1, lodingState.SDKLoadDone)); //SDK启动完成     
    }
}
