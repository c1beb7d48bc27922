using UnityEngine;

/// <summary>
/// One row of the player/alliance search lists: the page fills the references, calls Inst, then
/// SetInfoShow with the three lines (name, alliance or leader, power).
/// </summary>
public class SearchUIItem : MonoBehaviour
{
    public GameObject Icon;
    public UILabel IconLv;
    public UILabel Info_a;
    public UILabel Info_b;
    public UILabel Info_c;
    public UISprite markIcon;
    public UIButton Button;
    public UILabel ButtonLable;

    /// <summary>Resets a recycled row: shown, button usable, texts cleared.</summary>
    public void Inst()
    {
        gameObject.SetActive(true);
        if (Icon != null) Icon.SetActive(true);
        if (markIcon != null) markIcon.gameObject.SetActive(true);
        if (Button != null) Button.isEnabled = true;
        SetInfoShow(string.Empty, string.Empty, string.Empty);
    }

    public void SetInfoShow(string a, string b, string c)
    {
        if (Info_a != null) Info_a.text = a;
        if (Info_b != null) Info_b.text = b;
        if (Info_c != null) Info_c.text = c;
    }
}
