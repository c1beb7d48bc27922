/*
 * A UI page that loads the SceneTagItem asset from the ui bundle when opened and, once it is
 * loaded, broadcasts a loading-state event saying the scene tag UI is done. Its other lifecycle
 * hooks are empty.
 */
using UnityEngine;

public class SceneTagItem : UIBase
{

    readonly string UIAssetName = "SceneTagItem";


    public override void Open(UIData uidata, object data = null)
    {   
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
      
    }

    protected override void onLoadRes(System.Collections.Generic.List<GameObject> gos)
    {
        base.onLoadRes(gos);
        // The done event is sent only after the base handling of the loaded objects;
        // UICommonReWard later takes its icon template from this page's object.
        EventMgr.Instance.DispatchEvent(new CoreEvent<lodingState>(ECoreEventType.EID_ChangeLoadingState, lodingState.UI_SceneTagLoadDone));
    }

    protected override void addEventListener()
    {

    }
    protected override void fillContent()
    {

    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {

    }

    protected override void afterFillContent()
    {

    }

    public override void Dispose()
    {
        base.Dispose();
    }

}
