/*
 * Panel that, on Open, runs the base open and then asks AssetsMgr to load MarchTouchPanelUI from
 * the ui.ab bundle, handing the loaded objects to onLoadRes, which just defers to the base class;
 * the other lifecycle overrides are empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMarchTouchPanel : UIBase
{
	private readonly string UIAssetName = "MarchTouchPanelUI";

	public UIMarchTouchPanel()
	{
	}

	public override  void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback( onLoadRes), "ui.ab", new string[] { UIAssetName });
	}

	protected override void onLoadRes(List<GameObject> gos)
	{
		base.onLoadRes(gos);            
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
