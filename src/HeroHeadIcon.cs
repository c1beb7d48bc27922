/*
 * Marks one hero head icon as selected among all live icons. Clicking an icon raises the shared
 * HeroHeadIconOnClick event with its HeroID. Every subscribed icon then shows its IconSide sprite
 * only when the ID matches, and hides it otherwise.
 */
using UnityEngine;

public class HeroHeadIcon : MonoBehaviour {
    public uint HeroID;
    public UISprite IconSide;

    void Awake()
    {
        IconSide.gameObject.SetActive(false);
        EventSysteam.HeroHeadIconOnClick += HeroHeadIconOnClickFunc;
    }

    public void OnDestroy()
    {
        EventSysteam.HeroHeadIconOnClick -= HeroHeadIconOnClickFunc;
    }

    private void HeroHeadIconOnClickFunc(uint id)
    {
        if (id == HeroID)
        {
            Debug.Log("HeroID=" + HeroID);
            IconSide.gameObject.SetActive(true);
        }
        else
        {
            IconSide.gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        EventSysteam.RaiseHeroHeadIconOnClick(HeroID);
        Debug.Log("OnClick HeroID=" + HeroID);
    }
}
