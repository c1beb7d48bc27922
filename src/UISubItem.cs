/*
 * Holds the icon, frame, name and count widgets of one reward row, for other code to fill in.
 */
using UnityEngine;

public class UISubItem : MonoBehaviour
{
    public UISprite itemIcon;
    public UISprite itemIconBox;
    public UILabel ItenName;
    public UILabel Num;

}
