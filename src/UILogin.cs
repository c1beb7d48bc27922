using UnityEngine;

/// <summary>
/// 登录界面: the login screen on UIRoot/OpeningView. It readies the config tables, signs in as a
/// guest through the SDK once the config is parsed (the SDK is set up by then), and starts the game
/// when the SDK reports the sign-in. UIMgr hides the screen when the loading is done.
/// </summary>
public class UILogin : MonoBehaviour
{
    private bool m_ConfigLoaded = false;
    private bool m_LoginSent = false;
    private bool m_GameStarted = false;
    private UILabel m_Tips;

    void Awake()
    {
        // Hot-update keywords and the language, before config.ab is parsed.
        ConfigMgr.Instance.LoadHotUpdateConfig();
        EventSysteam.configLoadingOK += OnConfigLoaded;
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_FenvebexLoginSDK_Success, OnLoginSuccess);
        Transform tips = transform.Find("lbl_Tips");
        m_Tips = tips != null ? tips.GetComponent<UILabel>() : null;
    }

    void OnDestroy()
    {
        EventSysteam.configLoadingOK -= OnConfigLoaded;
        if (EventMgr.Instance != null)
        {
            EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_FenvebexLoginSDK_Success, OnLoginSuccess);
        }
    }

    void OnConfigLoaded()
    {
        // FenvebexSDK binds its native side in its own handler of this event, which may run after
        // this one, so the sign-in waits for the next Update.
        m_ConfigLoaded = true;
    }

    void Update()
    {
        if (m_LoginSent || !m_ConfigLoaded || FenvebexSDK.Instance == null)
        {
            return;
        }
        m_LoginSent = true;
        if (m_Tips != null)
        {
            m_Tips.text = I18N.T("loading_tips_1037");
        }
        Log.W("UILogin LoginGuest");
        FenvebexSDK.Instance.LoginGuest();
    }

    void OnLoginSuccess(CoreEvent<int> e)
    {
        if (m_GameStarted)
        {
            return;
        }
        m_GameStarted = true;
        Log.W("UILogin SDK login done, StartGame");
        GameMgr.Instance.StartGame();
    }
}
