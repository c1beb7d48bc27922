/*
 * Colour swatch that shows its pressed sprite and broadcasts itself through CurColorSelect. It
 * does this when clicked, or when a CurColorSelectID broadcast carries its colorID.
 */
using UnityEngine;

public class Colorbox : MonoBehaviour 
{
	public int colorID;
	public UISprite colorIcon;
	public UISprite colorOnpress;
	Colorbox Self;
	void Awake()
	{
		Self=gameObject.GetComponent<Colorbox>();
		EventSysteam.CurColorSelectID+=CurColorSelectIDFunc;
	}

	void CurColorSelectIDFunc(int id)
	{
		if(id==this.colorID)
		{
			OnClick();
		}
	}

	public void OnClick()
	{
		colorOnpress.gameObject.SetActive(true);
		EventSysteam.Raise_CurColorSelect(Self);
	}

	public void OnDestroy()
	{
		EventSysteam.CurColorSelectID-=CurColorSelectIDFunc;
	}
}
