/*
 * Scrolls one system announcement across the top of the screen as a marquee and repeats it the
 * requested number of times. Open requests the asset, fillContent sets the label text and places
 * it at the right edge, and afterFillContent starts the first pass. Each finished pass either
 * restarts after the notice's interval or, on the last pass, closes the page and tells MarginMgr.
 */
using System.Collections.Generic;

using UnityEngine;

using proto.new_message;
using DG.Tweening;
using System.Collections;

/// <summary>
/// 系统跑马灯。
/// </summary>
public class UISystemMargin : UIBase
{
    private readonly string UIAssetName = "System_Margin";


    private s2c_system_announcement_ntf _data;
    private UILabel _content;
    private float _width;
    private float _screenWidth;
    private float _speed;
    private Tweener _tweener;
    private Transform _bg;
    private int curCount;


    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        this._data = this.m_Data as s2c_system_announcement_ntf ;
        this._bg = getChild("TopBg");
        this._content = getElement<UILabel>("TopBg/lbl_Title");
        this._content.text = this._data.content;
        this._width = this._content.width;
        this._screenWidth = this._bg.parent.GetComponent<UIPanel>().width;
        // Starts the label half the panel width to the right of its parent, just off the right
        // edge.
        this._content.transform.localPosition = new Vector3(this._screenWidth / 2, 0 ,0);
        this.curCount = 0;
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
        PlayAnimation();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", this.UIAssetName);
    }

    private void PlayAnimation()
    {
        this._bg.gameObject.SetActive(true);

        // Moves left by screen width plus text width, so the tail of the text also leaves the left
        // edge.
        float moveX = this._content.transform.localPosition.x - (this._screenWidth + this._width);
        float mulf = (this._screenWidth + this._width) / this._screenWidth;
        // speed is milliseconds to cross one screen width, and mulf keeps the pixel speed the same
        // for long text. With speed 10000, screen 1280 and text 640, mulf is 1.5 and the pass
        // takes 15 seconds.
        float time = this._data.speed * mulf/1000;    //速度。走完移动的全程用多少秒。


        this._tweener = this._content.transform.DOLocalMoveX(moveX, time);
        this._tweener.SetEase(Ease.Linear);
        this._tweener.OnComplete(OnComplete);
    }

    /// <summary>
    /// 播放动画完毕。
    /// </summary>
    private void OnComplete()
    {
        curCount++;
        // curCount counts finished passes, so a times value of 0 or 1 closes after the first pass.
        if (curCount >= this._data.times)
        {
            Close();
            // MarginMgr.Update then opens the next queued notice once this page is no longer
            // found.
            MarginMgr.Instance.Pop();
        }
        else
        {
            // Resets to the start point before waiting, because PlayAnimation computes its target
            // from the current position.
            this._content.transform.localPosition = new Vector3(this._screenWidth / 2, 0, 0);
            this._bg.gameObject.SetActive(false);
            StartCoroutine(Wait());
        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(this._data.interval / 1000f);
        PlayAnimation();
    }
}
