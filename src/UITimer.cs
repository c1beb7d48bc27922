/*
 * Shows a countdown on the attached UILabel, refreshed by TickMgr's GiftBagTick event: each tick
 * finds the activity item whose Id matches, shows its remaining ticks with optional limit text,
 * and passes the value to OnTick.
 */
using System;
using System.Timers;
using UnityEngine;
using Object = UnityEngine.Object;

public class UITimer : MonoBehaviour
{
	private UILabel lbl;
	internal uint Id;
	private int Ticks = 0;
	internal Action<int> OnTick;
	private int _index = 0;
	
	// Use this for initialization
	void Awake () 
	{
	    lbl = this.GetComponent<UILabel>();
		TickMgr.Instance.GiftBagTick += Tick;
	}
	
	void Start () 
	{
		
	}

	void OnDestroy()
	{
		// Pairs with the Awake subscription so the event stops calling a destroyed component.
		TickMgr.Instance.GiftBagTick -= Tick;
	}
	
	void Tick()
	{
		if (Ticks < 0)
		{
		    // A negative value read on the previous tick removes only this component, not its
		    // GameObject.
		    Destroy(this);
			return;
		}
        // Reset first so an Id with no matching item reports zero.
        Ticks = 0;
		_index = TickMgr.Instance.ActivityItems.FindIndex(item => item.Id == Id);
		if (_index > -1)
		{
			Ticks = TickMgr.Instance.ActivityItems[_index].Tick;
			var limit = TickMgr.Instance.ActivityItems[_index].Limit;
            if(limit > 0)
            {
                lbl.text = string.Format("{0}   {1}", UIUsefulTool.FormatTimeStr(Ticks),
                    string.Format(I18N.T("shop_15"), limit));
			}
			else
            {
                lbl.text = UIUsefulTool.FormatTimeStr(Ticks);
            }
		}
		if (OnTick != null)
		{
			OnTick(Ticks);
		}

	    if (_index < 0)
	        lbl.text = UIUsefulTool.FormatTimeStr(Ticks);
	}
}
