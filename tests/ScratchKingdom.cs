using System;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using UnityEngine;

public class ScratchKingdom
{
    readonly ITestOutputHelper o;
    public ScratchKingdom(ITestOutputHelper o) { this.o = o; }

    void Dump(string t)
    {
        var cd = KindomSceneMgr.Instance.m_CameraDrag;
        var cam = cd.GetComponent<Camera>();
        var ray = cam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
        RaycastHit hit;
        bool h = Physics.Raycast(ray, out hit);
        o.WriteLine(t + " lx " + cd.lx + "," + cd.ly + " cam " + cd.transform.position + " hit " + h + " " + (hit.transform == null ? "" : hit.transform.name + " L" + hit.transform.gameObject.layer) + " moving " + cd.isCameraMoving);
    }

    [Fact]
    public void Search()
    {
        GameSession.Start();
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Map")));
        GameSession.Until(() => HostScene.Find("Root/UIKingdom") != null, 20);
        GameSession.Frames(3);
        Dump("enter");
        HostScene.Tap(HostScene.Find("AreaRoot/land122_82"));
        for (int i = 0; i < 4; i++) { GameSession.Frames(0.5); Dump("tap" + i); }
        HostScene.Tap(HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/occupation"));
        GameSession.Frames(1);
        UIMgr.Instance.Close(EUIPage.UI_marchPrepare);
        for (int i = 0; i < 4; i++) { GameSession.Frames(0.5); Dump("closed" + i); }
        HostScene.Tap(HostScene.Find("Root/UIKingdom/Wild/Coord/Click"));
        GameSession.Frames(1);
        HostScene.Type(HostScene.Find("Root/UIKingdomSearchPop/TopPanle/XInput"), "200", false);
        HostScene.Type(HostScene.Find("Root/UIKingdomSearchPop/TopPanle/YInput"), "80", false);
        HostScene.Tap(HostScene.Find("Root/UIKingdomSearchPop/TopPanle/btnSearch"));
        for (int i = 0; i < 8; i++) { GameSession.Frames(0.5); Dump("t" + i); }
        HostScene.Drag(null, 300, 0);
        for (int i = 0; i < 4; i++) { GameSession.Frames(0.5); Dump("d" + i); }
    }
}
