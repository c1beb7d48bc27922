/*
 * Drives a scripted card-drag tutorial screen. Awake subscribes to the card events, and OnDestroy
 * removes them. StartInst must be called to build the screen: InstInfo caches child objects and
 * scales the spacing, InstCardInfo reads one MagicCard per player_guide_plot key, and InitReady
 * clones a card object for each and starts the UpdateShow coroutine, which fans the cards into a
 * centred row. When a RePosCard event arrives, the named card moves back beside its neighbour and
 * the slide highlight is shown again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class GuideUseMagicUI : MonoBehaviour
{

    /// <summary>
    /// Horizontal spacing unit between cards. InstInfo multiplies it by Screen_Scale, so each
    /// further StartInst call scales it again.
    /// </summary>
    float xOffset = 127f;

    Transform drag_fx, slide_fx;
    bool showDrag;
    public bool isRelease = true;

    Transform m_Tar_BuffGrid;
    GameObject m_bar_item;
    Transform m_CardGrid;
    GameObject m_myCard;
    TweenPosition m_TP_Bottom;
    GameObject m_card_info;
    UILabel m_lbl_Tar;
    UILabel m_lbl_My;
    GameObject m_Keep_Buff;

    List<MagicCard> selfCardInfo = new List<MagicCard>();

    /// <summary>
    /// Card objects in creation order. Each is named with its card id as a string, which
    /// ResetCardPosition parses to find it.
    /// </summary>
    List<GameObject> m_cards = new List<GameObject>();

    public uint id;
    public int level;
    public int consumption;
    public int rarity;
    public int tower_level;
    public int item;
    public int Stars;
    public int wait_time;
    public int keep_time;
    public float Arrtibute;
    public int rarity_consumption;
    public int exp;
    public bool isTowerLevel_R;
    public bool isCanPlay;

    public void Awake()
    {
        EventSysteam.RePosCard += new EventSysteam.RePosCardHandle(this.RePosCardFunc);
        EventSysteam.PressCard += this.PressCardFunc;
    }

    /// <summary>
    /// Moves the card back and restarts the slide highlight from its tween's start position.
    /// </summary>
    void RePosCardFunc(uint cardID)
    {
        ResetCardPosition(cardID);

        slide_fx.gameObject.SetActive(true);
        slide_fx.localPosition = slide_fx.GetComponent<TweenPosition>().from;
    }
    void ResetCardPosition(uint id)
    {

        // With a single card the id is ignored, and the card returns to the centre of myCard.
        if (m_cards.Count == 1)
        {
            iTween.MoveTo(m_cards[0], m_myCard.transform.position, 0.5f);
        }
        else
        {
            for (int i = 0; i < m_cards.Count; i++)
            {
                // Every card whose name matches the id is moved, so duplicate ids would all move.
                if (int.Parse(m_cards[i].name) == (long)id)
                {
                    Vector3 toPos;
                    if (i >= 1)
                    {
                        // The card goes one spacing step to the right of the card before it. The
                        // first card instead goes one step to the left of the second card.
                        toPos = m_cards[i - 1].transform.position + new Vector3(xOffset, 0f, 0f) * 0.001757469f;
                    }
                    else
                    {
                        toPos = m_cards[i + 1].transform.position - new Vector3(xOffset, 0f, 0f) * 0.001757469f;
                    }

                    iTween.MoveTo(m_cards[i], toPos, 0.5f);
                }
            }
        }
    }

    public void StartInst()
    {
        InstInfo();
        InstCardInfo();

        InitReady();
    }

    void InstInfo()
    {
        xOffset = xOffset * Constants.Screen_Scale;

        m_Tar_BuffGrid = transform.FindChild("BuffGrid/ExpPanel/Grid_All");
        m_bar_item = transform.FindChild("BuffGrid/ExpPanel/BuffItem").gameObject;
        m_CardGrid = transform.FindChild("DesCard");
        m_myCard = transform.FindChild("myCard").gameObject;
        transform.FindChild("Title/lbl_userName").gameObject.GetComponent<UILabel>().text = I18N.T("newplayer_guide_enemyname");

        m_TP_Bottom = transform.FindChild("Buttom").GetComponent<TweenPosition>();
        m_card_info = transform.FindChild("Buttom/Magic_Info").gameObject;
        m_lbl_Tar = m_card_info.transform.FindChild("lbl_Tar").GetComponent<UILabel>();
        m_lbl_My = m_card_info.transform.FindChild("lbl_My").GetComponent<UILabel>();
        transform.FindChild("Buttom/Magic_count/lbl_Num").GetComponent<UILabel>().text = DataMgr.Instance.GetCurCastleInfo().Res_magic.CurrentNum.ToString();
        m_Keep_Buff = transform.FindChild("Buttom/Buff_Keep").gameObject;

        // Example: a Screen_Scale of 1 gives -475, and 1.5 gives -475 + 188 × 0.5 / 2 = -428.
        float offset = -475f + 188f * (Constants.Screen_Scale - 1) / 2f;
        m_TP_Bottom.to = new Vector3(0f, offset, 0f);
        m_TP_Bottom.enabled = true;

        drag_fx = m_myCard.transform.Find("tools/FX_huadong");
        slide_fx = m_myCard.transform.Find("tools/HighBox");
    }

    void InstCardInfo()
    {
        // If the table has no keys, no cards are built. Consumption is read from the magic_exp row
        // key × 1000 + 1, so key 5 reads row 5001.
        List<int> keys = ConfigMgr.Instance.get_All_key("player_guide_plot");
        if (keys == null) return;
        for (int i = 0; i < keys.Count; i++)
        {
            // Only id, level, consumption and Arrtibute are set; every other MagicCard field keeps
            // its default.
            int key = keys[i] * 1000 + 1;
            MagicCard card = new MagicCard
            {
                id = (uint)keys[i],
                level = 1,
                consumption = int.Parse(ConfigMgr.Instance.getValue(key, "consumption", "magic_exp")),
                Arrtibute = float.Parse(ConfigMgr.Instance.getValue(keys[i], "Arrtibute", "player_guide_plot")),
            };
            selfCardInfo.Add(card);
        }
    }

    public void OnDestroy()
    {
        EventSysteam.RePosCard -= new EventSysteam.RePosCardHandle(this.RePosCardFunc);
        EventSysteam.PressCard -= this.PressCardFunc;
    }

    void InitReady()
    {
        m_myCard.transform.Find("tools/FX_huadong").SetMaterialRenderQueue(4500);

        for (var i = 0; i < selfCardInfo.Count; ++i)
        {
            MagicCard card = selfCardInfo[i];
            GameObject card_item = Instantiate(KindomSceneMgr.Instance.mCardsItem, this.transform.position, this.transform.rotation) as GameObject;
            // A failed clone is skipped. After that, an index into m_cards no longer matches the
            // same index into selfCardInfo.
            if (card_item == null) continue;
            card_item.AddComponent<UICardsDragItem>().Init(card, m_CardGrid);
            Destroy(card_item.GetComponent<UIScrollView>());
            card_item.name = card.id.ToString();

            UIUsefulTool.SetGridChild(card_item, this.m_myCard.transform, 0.25f * Constants.Screen_Scale, new Vector3(600, 0, 0), Quaternion.Euler(20, 0, 25), true);
            // A card is draggable only when its useable value is exactly 1; otherwise dragging is
            // disabled and its sprite animation child is hidden.
            int progress = int.Parse(ConfigMgr.Instance.getValue(card.id, "useable", "player_guide_plot"));
            if (progress != 1)
            {
                card_item.GetComponent<UICardsDragItem>().enabled = false;
                card_item.GetComponentInChildren<UISpriteAnimation>().gameObject.SetActive(false);
            }
            // The check uses the selfCardInfo index, so it picks the third configured card;
            // dragging that card hides the slide highlight.
            if (i == 2)
            {
                UIEventListener.Get(card_item).onDrag = delegate (GameObject go, Vector2 delta)
                {
                    slide_fx.gameObject.SetActive(false);
                };
            }
            m_cards.Add(card_item);
        }
        if (m_cards.Count > 0)
        {
            // Touch is blocked for 0.5 s plus 0.2 s per card, so three cards give 1.1 s.
            UIMgr.Instance.BlockingScreenTouch(0.5f + 0.2f * m_cards.Count);
        }
        StartCoroutine(UpdateShow(0.2f));
    }

    IEnumerator UpdateShow(float time)
    {
        if (m_cards.Count == 0) yield return null;
        // Waits twice the step time before the first card moves, then one step time between cards.
        yield return new WaitForSeconds(time * 2);
        float tween_time = 0.5f;
        Vector3 qua = new Vector3(0, 0, 0);
        for (var i = 0; i < m_cards.Count; ++i)
        {
            // The multiplier 2i + 1 − n centres the row. For n = 3 it gives −2, 0 and 2, which is
            // −xOffset, 0 and +xOffset; for n = 2 it gives ±xOffset/2.
            Vector3 toPosition = this.m_myCard.transform.position + new Vector3(this.xOffset / 2f, 0, 0) * (i + 1 - m_cards.Count + i) * 0.001757469f;
            iTween.MoveTo(m_cards[i], toPosition, tween_time);
            iTween.RotateTo(m_cards[i], qua, tween_time);
            yield return new WaitForSeconds(time);
        }
        // The highlight appears once every card has been dispatched, not when the tweens finish.
        slide_fx.gameObject.SetActive(true);
    }


    /// <summary>
    /// Uses the same centred layout raised by a fixed height. It uses DOTween delays of time × i
    /// instead of a coroutine, so it returns at once.
    /// </summary>
    void ShowCard(float time)
    {
        if (m_cards.Count == 0) return;
        float tween_time = 0.5f;
        Vector3 qua = new Vector3(0, 0, 0);
        for (var i = 0; i < m_cards.Count; ++i)
        {
            Vector3 toPosition = this.m_myCard.transform.position + new Vector3(this.xOffset / 2f, 0, 0) * (i + 1 - m_cards.Count + i) * 0.001757469f;
            toPosition = toPosition + new Vector3(0, 0.7029876f, 0);
            m_cards[i].transform.DOMove(toPosition, tween_time).SetEase(Ease.Linear).SetDelay(time * i);
            m_cards[i].transform.DOLocalRotate(qua, tween_time).SetEase(Ease.Linear).SetDelay(time * i);

        }
    }

    void PressCardFunc(bool press)
    {

    }
}
