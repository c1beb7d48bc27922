using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// UIMgr opens a page through its registry: the page asks AssetsMgr for its prefab, the prefab
/// comes back through the page's callback, and the page fills itself from the data it was opened
/// with. Closing the page takes it off screen and out of UIMgr.
/// The test page is UIExplainTips (UI_Explain_Tips): its fillContent shows the child named after
/// the tip direction and writes the tip text into that child's Label.
/// </summary>
public class UIMgrTests : IDisposable
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    static readonly Type[] Singletons = { typeof(GameMgr), typeof(AssetsMgr), typeof(UIMgr) };
    readonly object[] saved = Array.ConvertAll(Singletons, t => t.GetField("m_Instance", Any).GetValue(null));
    readonly List<GameObject> made = new List<GameObject>();

    // The scene and the singletons are process-wide: put back what another test (the start) had.
    public void Dispose()
    {
        foreach (GameObject go in made) UnityEngine.Object.DestroyImmediate(go);
        for (int i = 0; i < Singletons.Length; i++) Singletons[i].GetField("m_Instance", Any).SetValue(null, saved[i]);
        if (saved[2] != null) GuideMgr.Instance.InstGuide();   // UIMgr.Awake pointed the guide at this test's roots
    }

    UIMgr MakeUIMgr()
    {
        // The boot-scene objects UIMgr finds: the UI cameras and the UIRoot under MainUICamera.
        GameObject mainUICam = new GameObject("MainUICamera");
        made.Add(mainUICam);
        mainUICam.AddComponent<Camera>();
        GameObject front = new GameObject("MostFrontUICamera");
        front.AddComponent<Camera>();
        front.transform.parent = mainUICam.transform;
        GameObject uiRoot = new GameObject("UIRoot");
        uiRoot.AddComponent<UIRoot>();
        uiRoot.transform.parent = mainUICam.transform;
        GameObject extend = new GameObject("ExtendCamera");
        extend.AddComponent<Camera>();
        extend.transform.parent = uiRoot.transform;
        GameObject opening = new GameObject("OpeningView");
        opening.transform.parent = uiRoot.transform;

        // GameMgr only has to hand UIMgr the UIRoot; its own start-up is not part of this test.
        GameMgr gm = (GameMgr)RuntimeHelpers.GetUninitializedObject(typeof(GameMgr));
        typeof(GameMgr).GetField("m_Instance", Any).SetValue(null, gm);
        gm.UIRoot = uiRoot;

        // AssetsMgr only queues the load; the test delivers the prefab itself.
        AssetsMgr am = (AssetsMgr)RuntimeHelpers.GetUninitializedObject(typeof(AssetsMgr));
        FieldInfo tasks = typeof(AssetsMgr).GetField("mTasks", Any);
        tasks.SetValue(am, Activator.CreateInstance(tasks.FieldType));
        typeof(AssetsMgr).GetField("m_Instance", Any).SetValue(null, am);

        GameObject host = new GameObject("GameMgr");
        made.Add(host);
        return host.AddComponent<UIMgr>();
    }

    /// <summary>
    /// Takes the queued request for prefab from AssetsMgr and answers it with go.
    /// </summary>
    static void Deliver(string prefab, GameObject go)
    {
        IEnumerable queue = (IEnumerable)typeof(AssetsMgr).GetField("mTasks", Any).GetValue(AssetsMgr.Instance);
        foreach (object task in queue)
        {
            string[] names = (string[])task.GetType().GetProperty("AssetNames", Any).GetValue(task);
            if (Array.IndexOf(names, prefab) >= 0)
            {
                Delegate cb = (Delegate)task.GetType().GetProperty("Callback", Any).GetValue(task);
                cb.DynamicInvoke(new List<GameObject> { go });
                return;
            }
        }
        throw new Exception("no load request for " + prefab);
    }

    static GameObject MakeTipsPrefab(out UILabel label)
    {
        GameObject root = new GameObject("PaoPao_POP");
        GameObject dir = new GameObject("Bottom2Top");
        dir.transform.parent = root.transform;
        dir.SetActive(false);
        GameObject lbl = new GameObject("Label");
        lbl.transform.parent = dir.transform;
        label = lbl.AddComponent<UILabel>();
        return root;
    }

    [Fact]
    public void OpenFillsThePageWithItsDataAndCloseHidesIt()
    {
        UIMgr mgr = MakeUIMgr();
        ExplainTipsData data = new ExplainTipsData();
        data.tips = "tip text";
        data.TipDirection = TipDirection.Bottom2Top;
        data.IsLocal = true;
        data.position = new Vector2(10, 20);

        mgr.Open(EUIPage.UI_Explain_Tips, data);
        UIData page = mgr.GetPage(EUIPage.UI_Explain_Tips);
        Assert.NotNull(page);
        Assert.IsType<UIExplainTips>(page.UI);
        Assert.Contains(page, mgr.UIFrontOpened);

        UILabel label;
        GameObject prefab = MakeTipsPrefab(out label);
        Deliver("PaoPao_POP", prefab);

        // fillContent ran with the data: the tip text is in the label and its bubble shows.
        Assert.Equal("tip text", label.text);
        Assert.True(label.transform.parent.gameObject.activeSelf);
        Assert.Equal(new Vector3(10, 20, 0), label.transform.parent.localPosition);
        // The page went under FrontRoot (a front page), named after its class.
        Assert.Same(prefab, page.UIGo);
        Assert.Equal("UIExplainTips", prefab.name);
        Assert.Same(mgr.FrontRoot, prefab.transform.parent);
        Assert.True(prefab.activeInHierarchy);

        mgr.Close(EUIPage.UI_Explain_Tips);
        Assert.Null(mgr.GetPage(EUIPage.UI_Explain_Tips));
        Assert.DoesNotContain(page, mgr.UIFrontOpened);
        EngineHost.Step(0.1f); // Destroy takes effect at the end of the frame
        Assert.True(prefab == null || !prefab.activeInHierarchy);
    }

    [Fact]
    public void AnIdWithoutAPageClassOnlyLogs()
    {
        UIMgr mgr = MakeUIMgr();
        mgr.Open(EUIPage.UI_Nulls, null);
        Assert.Null(mgr.GetPage(EUIPage.UI_Nulls));
    }
}
