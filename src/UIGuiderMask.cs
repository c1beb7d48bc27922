using UnityEngine;

/// <summary>
/// Full-screen guide mask whose data string places a clickable centre hole. A click anywhere on the
/// hole's siblings closes the mask, forwards the click to a named object under
/// GuideMgr.Instance.Root, and always raises a Resp completion event.
/// </summary>
public class UIGuiderMask : UIBasic 
{
    private string _path;
    private string _col;
    private UISprite _center;

    void Awake()
    {
        UIAssetName = "GuideMask";
    }

    protected override void fillContent()
    {
        base.fillContent();
        _path = m_Data.ToString();

        _center = this.getElement<UISprite>("center");
        if (!string.IsNullOrEmpty(_path))
        {
            // Expects the format name^x^y^w^h. For example, "Btn^10^-20^200^80" places a 200×80
            // centre at (10, −20) and forwards clicks to Btn. Fewer than five parts, or
            // non-integer fields, will throw.
            string[] ss = _path.Split('^');
            _col = ss[0];

            int px = int.Parse(ss[1]);
            int py = int.Parse(ss[2]);
            int pw = int.Parse(ss[3]);
            int ph = int.Parse(ss[4]);

            _center.width = pw;
            _center.height = ph;
            _center.transform.localPosition = new Vector3(px, py, 0);

            Transform fr = _center.transform.parent;
            // Every child of the centre's parent, including the centre itself, gets the same click
            // handler.
            foreach (Transform t in fr)
            {
                UIEventListener.Get(t.gameObject).onClick = ClickCenter;
            }
        }
        else
        {
            // With empty data, the centre gets a fixed size and no click handlers are attached.
            _center.width = 1000;
            _center.height = 1136;
        }
    }

    void ClickCenter(GameObject go)
    {
        Close();
        Transform item = getChild(GuideMgr.Instance.Root, _col);
        try
        {
            if (item)
            {
                UIEventListener clk = UIEventListener.Get(item.gameObject);
                if (clk && clk.onClick != null)
                {
                    clk.onClick(item.gameObject);
                }

                UIButton btn = item.GetComponent<UIButton>();
                if (btn && btn.onClick != null)
                {
                    // Handlers run in order and stop at the first one whose Execute returns false.
                    for (int i = 0, c = btn.onClick.Count; i < c; i++)
                    {
                        var flag = btn.onClick[i].Execute();
                        if (!flag)
                        {
                            break;
                        }
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            Log.E(ex.StackTrace);
            Log.W(ex.Message);
        }
        finally
        {
            // Runs even if the lookup or a handler throws, so the waiting guide step always gets
            // its response.
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 3);
        }
    }
}
