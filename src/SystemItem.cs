/*
 * Builds a list of label-and-switch rows inside a UITable. Each AddSubItem clones a template row,
 * fills it in, parents it under the grid and counts it. Reposition then lays out the grid, sizes
 * the background widget from that count and re-triggers the anchor.
 */
using UnityEngine;

public class SystemItem : MonoBehaviour
{
	public UITable _grid;
	public UIAnchor _anchor;
	public UIWidget _widget;

	public Transform _item1;
	public Transform _item2;

	public UILabel _title;

	/// <summary>
	/// Counts rows added so far and is never decreased, so Reposition sizes for every row ever
	/// added.
	/// </summary>
	private int _count;

	/// <summary>
	/// Clones the _item2 template, which must have children named lbl_Exp and SwitchBtn; the clone
	/// is activated whatever the template's active state is.
	/// </summary>
	public GameObject AddSubItem(string desc, bool value)
	{
		// 创建Model
		GameObject obj = Instantiate(_item2.gameObject) as GameObject;
		if (obj == null) {
			return null;
		}
		obj.SetActive(true);
		_count++;
		Transform transform = obj.transform;
		
		UILabel lbl_Exp = transform.FindChild("lbl_Exp").GetComponent<UILabel>();
		lbl_Exp.text = desc;
		
		mSwitchButton sw = transform.FindChild("SwitchBtn").GetComponent<mSwitchButton>();
		sw.value = value;
		
		// Local position and scale are reset after reparenting, and the grid only places the row
		// once Reposition is called.
		obj.transform.parent = _grid.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		return obj;
	}
	/// <summary>
	/// Same as the two-argument form but clones _item1, which also needs an Icon child holding a
	/// UISprite.
	/// </summary>
	public GameObject AddSubItem(string icon,string desc, bool value)
	{
		// 创建Model
		GameObject obj = Instantiate(_item1.gameObject) as GameObject;
		if (obj == null) {
			return null;
		}
		obj.SetActive(true);
		_count++;
		Transform transform = obj.transform;
		
		UILabel lbl_Exp = transform.FindChild("lbl_Exp").GetComponent<UILabel>();
		lbl_Exp.text = desc;
		
		mSwitchButton sw = transform.FindChild("SwitchBtn").GetComponent<mSwitchButton>();
		sw.value = value;

		UISprite sprite = transform.FindChild("Icon").GetComponent<UISprite>();
		sprite.spriteName = icon;

		obj.transform.parent = _grid.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		return obj;
	}
	
	public void Reposition()
	{
		_grid.Reposition();
		
		if (_count ==0) {
			_widget.height = 150;
		}else{
			// Gives 150 per row plus 100, so 3 rows give 550; with no rows the height is 150.
			_widget.height = 150 * _count + 100;
		}
		
		// Turning the anchor off and on with runOnlyOnce cleared makes it place itself again
		// against the new widget height.
		_anchor.runOnlyOnce = false;
		_anchor.enabled = false;
		_anchor.enabled = true;
	}
}
