/*
 * A tooltip bubble page: on fill it reads ExplainTipsData from the open data, picks the child
 * named after the tip direction, positions and shows it, and writes the tip text into its label.
 * Init and destroy are logged.
 */
using UnityEngine;


public class UIExplainTips : UIBase {
    readonly string UIAssetName = "PaoPao_POP";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(System.Collections.Generic.List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {

    }
    protected override void fillContent()
    {
        OnInit();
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


    private void OnInit()
    {

        Debug.Log("初始化气泡完成");
        Log.W("初始化气泡完成");
        // The open data must be ExplainTipsData; the cast throws on any other type.
        ExplainTipsData _tipData = (ExplainTipsData)m_Data;

        // The child is looked up by the direction value's name as a string, so every direction
        // needs a child of the same name.
        Transform _transEx = this.getElement<Transform>(_tipData.TipDirection.ToString());
        UILabel _lab = this.getElement<UILabel>(_transEx, "Label");

        //设置位置
        if (_tipData.IsLocal)
        {
            _transEx.localPosition = (Vector3)_tipData.position;
        }
        else
        {
            _transEx.position = (Vector3)_tipData.position;
        }
        // The offset is added in local space after either case.
        _transEx.localPosition += (Vector3)_tipData.Offset;
        _transEx.gameObject.SetActive(true);

        //飘字
        _lab.text = _tipData.tips;
    }

    private void OnDestroy()
    {
        Debug.Log("Destroy气泡ui");
        Log.W("Destroy气泡ui");
    }
}
