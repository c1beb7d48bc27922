using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 引导脚本缓冲
/// </summary>
public static class GuideUtils
{
    /// <summary>
    /// 引导脚本
    /// </summary>
    private static GuideElementData _currentGuideData;

    /// <summary>
    /// 引导脚本缓存
    /// </summary>
    private static readonly List<GuideElementData> Guides = new List<GuideElementData>();

    /// <summary>
    /// 更新引导
    /// </summary>
    public static void Update()
    {
        // At most one step is handled per call, always the oldest queued.
        _currentGuideData = PeekGuide();
        if (_currentGuideData == null)
        {
            return;
        }

        // The step is removed only when its condition holds; a step whose screen is not ready stays
        // queued and is retried. A step whose type has no case below, or an InUi step without a
        // UiGuideArg, is dropped.
        switch (_currentGuideData.GuideType)
        {
            case GuideElementType.InAlliane:
                if (IsInAllianceCity())
                {
                    PopGuide();
                    GuideMgr.Instance.RealOpenRechange(_currentGuideData.StepId);
                }
                break;
            case GuideElementType.InKingdom:
                if (IsInKingdom())
                {
                    PopGuide();
                    GuideMgr.Instance.RealOpenRechange(_currentGuideData.StepId);
                }
                break;
            case GuideElementType.InMainMenu:
                if (IsInMainMenu())
                {
                    PopGuide();
                    GuideMgr.Instance.RealOpenRechange(_currentGuideData.StepId);
                }
                break;
            case GuideElementType.InUi:
                {
                    var arg = _currentGuideData.Arg as UiGuideArg;
                    if (arg == null)
                    {
                        PopGuide();
                    }
                    else if (IsActive(arg.Page))
                    {
                        PopGuide();
                        GuideMgr.Instance.RealOpenRechange(_currentGuideData.StepId);
                    }
                }
                break;
            default:
                PopGuide();
                break;
        }
    }

    /// <summary>
    /// 入队列
    /// </summary>
    /// <param name="guideData"></param>
    public static void PushGuide(GuideElementData guideData)
    {
        Guides.Add(guideData);
    }

    /// <summary>
    /// 弹出引导
    /// </summary>
    private static void PopGuide()
    {
        GuideElementData node = PeekGuide();
        if (node != null)
        {
            // The list's front is the queue head, so RemoveAt(0) shifts the remaining steps.
            Guides.RemoveAt(0);
        }
    }
    /// <summary>
    /// 获取当前执行的引导结点
    /// </summary>
    /// <returns></returns>
    private static GuideElementData PeekGuide()
    {
        if (Guides.Count > 0)
        {

            GuideElementData node = Guides[0];
            return node;
        }

        return null;
    }

    /// <summary>
    /// 清除引导
    /// </summary>
    public static void ClearGuide()
    {
        Guides.Clear();
    }

    /// <summary>
    /// 是否存在界面
    /// </summary>
    /// <returns></returns>
    public static bool HasOpenUi()
    {
        // If either list is null, the state counts as UI open, which fails every location check.
        if (UIMgr.Instance.UIOpened != null && UIMgr.Instance.UIFrontOpened != null)
        {
            // Any front-layer page counts as open UI.
            if (UIMgr.Instance.UIFrontOpened.Count > 0)
            {
                return true;
            }
            for (int i = 0, c = UIMgr.Instance.UIOpened.Count; i < c; i++)
            {
                var data = UIMgr.Instance.UIOpened[i];
                // Base scene pages are not overlays. Any other opened page counts as open UI.
                if (data.PageID == EUIPage.UI_MainMenu || data.PageID == EUIPage.UI_Null || data.PageID == EUIPage.UI_Kingdom || data.PageID == EUIPage.UI_SceneTag || data.PageID == EUIPage.UI_AllianceCity)
                {
                    continue;
                }
                return true;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// 页面是否激活
    /// </summary>
    /// <param name="page"></param>
    /// <returns></returns>
    public static bool IsActive(EUIPage page)
    {
        var data = UIMgr.Instance.GetPage(page);
        // Unity's bool conversion treats a destroyed GameObject as absent, so the page counts as
        // inactive.
        return data != null && data.UIGo && data.UIGo.activeSelf;
    }

    /// <summary>
    /// 是否在联盟城中
    /// </summary>
    /// <returns></returns>
    public static bool IsInAllianceCity()
    {
        return IsActive(EUIPage.UI_AllianceCity) && !HasOpenUi();
    }

    /// <summary>
    /// 主界面按钮引导是否满足
    /// </summary>
    /// <returns></returns>
    public static bool IsInMainMenu()
    {
        // Main menu means neither the alliance city nor the kingdom page is active, and no overlay
        // is open.
        return (!IsActive(EUIPage.UI_AllianceCity)) && (!IsActive(EUIPage.UI_Kingdom)) && !HasOpenUi();
    }

    /// <summary>
    /// 是否在王国中
    /// </summary>
    /// <returns></returns>
    public static bool IsInKingdom()
    {
        return IsActive(EUIPage.UI_Kingdom) && !HasOpenUi();
    }	
}
