/*
 * Draws an alliance flag from a LeagueFlagInfo: a logo sprite, four UITexture pieces under "Flag1"
 * and one active particle effect picked from a dictionary. Init or InitFields first caches the
 * child widgets and builds the effect dictionary. Only InitFields also draws the flag at once.
 * Update_Flag_All and Update_flag_item later swap in new info and redraw all of it or one part.
 * The effect id shown last is kept in pre_Effect_id, so the next effect change can hide it and the
 * render-queue setters can show it again.
 */
using UnityEngine;
using System.Collections.Generic;
public class LeagueFlag_Item : MonoBehaviour {
    public LeagueFlag_Item()
    {

    }
    /// <summary>
    /// Parent of the four flag textures; they are found as its children "flag1" to "flag4".
    /// </summary>
    private GameObject m_Flag1;  //底板
    private UITexture[] m_TEX_Flag = new UITexture[4];
    private UISprite m_spr_Logo;  //图标
    private LeagueFlagInfo m_info = new LeagueFlagInfo();
    /// <summary>
    /// Key of the effect now shown; 0 means none has been shown yet.
    /// </summary>
    private int pre_Effect_id = 0;
    private Dictionary<int, GameObject> List_Effect = new Dictionary<int, GameObject>();
    /// <summary>
    /// Scale passed on, plus 0.2, to each effect's ParticleScaler; set by Get_Flag_Scale.
    /// </summary>
    private float m_Scale_Off_Set = 1f;
    // Use this for initialization
    public void Init(int _renderQueue = 3300)
    {
        // The scale must be read before Set_Fx_RenQ_And_Scale, which hands it to the effects.
        Get_Flag_Scale();
        m_spr_Logo = transform.FindChild("logo").GetComponent<UISprite>();
        m_Flag1 = transform.FindChild("Flag1").gameObject;
        for(int i = 0; i < 4; i++)
        {
            m_TEX_Flag[i] = m_Flag1.transform.FindChild(string.Format("flag{0}", i + 1)).GetComponent<UITexture>();
        }
        // Dictionary.Add throws on a key that already exists, so only one of Init or InitFields
        // may run on an object.
        Set_Fx_RenQ_And_Scale(_renderQueue);
    }

    public void InitFields(LeagueFlagInfo _info,  int _renderQueue = 3300)
    {
        Get_Flag_Scale();
        m_info = _info;
        m_spr_Logo = transform.FindChild("logo").GetComponent<UISprite>();
        m_Flag1 = transform.FindChild("Flag1").gameObject;
        for (int i = 0; i < 4; i++)
        {
            m_TEX_Flag[i] = m_Flag1.transform.FindChild(string.Format("flag{0}", i + 1)).GetComponent<UITexture>();
        }
        Set_Fx_RenQ_And_Scale(_renderQueue);
        // Unlike Init, this draws the flag at once from the given info.
        Update_Flag();
    }
    /// <summary>
    /// 设置旗子动画特效的渲染参数
    /// </summary>
    /// <param name="_renderQueue">_render queue.</param>
    public void Set_Fax_RendQ(int _renderQueue)
    {
        // Each effect is turned on to apply the queue and then turned off, so afterwards only the
        // current effect is shown again. pre_Effect_id must already be a key, so Update_Flag_FX
        // has to have run first.
        foreach(var go in List_Effect.Values)
        {
            go.SetActive(true);
            go.transform.SetMaterialRenderQueue(_renderQueue);
            go.SetActive(false);
        }
        List_Effect[pre_Effect_id].SetActive(true);

    }

    public void Set_Fax_SortOrder(int _order)
    {
        foreach (var go in List_Effect.Values)
        {
            go.SetActive(true);
            go.transform.SetMaterialRenderQueue_Sort(_order);
            go.SetActive(false);
        }
        List_Effect[pre_Effect_id].SetActive(true);

    }

    /// <summary>
    /// 设置旗子特效的渲染顺序和缩放
    /// </summary>
    /// <param name="_renderQueue">_render queue.</param>
    private void Set_Fx_RenQ_And_Scale(int _renderQueue)
    {
        // The table row 401 gives how many effects exist. For example, num 3 adds keys 401, 402
        // and 403 for children FX_UIFlag001 to FX_UIFlag003.
        int _temp1 = int.Parse(FGetTableValue.Get_Union_Flag_string(401, "num"));
        for(int i = 0; i < _temp1; i++)
        {
            List_Effect.Add(401 + i, transform.FindChild(string.Format("Effect/FX_UIFlag00{0}", i + 1)).gameObject);
            List_Effect[401 + i].AddComponent<ParticleScaler>().Init(m_Scale_Off_Set + 0.2f, _renderQueue);
        }

    }

    /// <summary>
    /// 获取旗子的缩放
    /// </summary>
    private void Get_Flag_Scale()
    {
        // A flag at scale 1 or more under a parent below 1 takes the parent's x: local 1 under
        // parent 0.5 gives 0.5. Otherwise its own x is used: 0.8 gives 0.8, and 1.2 under parent 1
        // gives 1.2.
        Vector3 _temp = transform.localScale;
        if (_temp.x >= 1f)
        {
            if (transform.parent != null)
            {
                Vector3 _temp1 = transform.parent.localScale;
                if(_temp1.x < 1f)
                {
                    m_Scale_Off_Set = transform.parent.localScale.x;
                }
                else
                {
                    m_Scale_Off_Set = transform.localScale.x;
                }
            }
            else
            {
                m_Scale_Off_Set = transform.localScale.x;
            }
        }
        else
        {
            m_Scale_Off_Set = transform.localScale.x;
        }
    }
    // Update旗子数据
    private void Update_Flag()
    {
        Update_Logo_Shape();
        Update_Logo_Color();
        Update_Flag_Shape();
        Update_Flag_color();
        Update_Flag_FX();
    }

    public void Update_Flag_All(LeagueFlagInfo _info)
    {
        m_info = _info;
        Update_Flag();
    }

    public void Update_flag_item(LeagueFlagInfo _info, int _type)
    {
        m_info = _info;
        switch(_type)
        {
            case 1:
                Update_Logo_Shape();
                break;
            case 2:
                Update_Logo_Color();
                break;
            case 3:
                Update_Flag_Shape();
                break;
            case 4:
                Update_Flag_color();
                break;
            case 5:
                Update_Flag_FX();
                break;
            default:
                return;
        }
    }
    /// <summary>
    /// 更改Logo的形状
    /// </summary>
    private void Update_Logo_Shape()
    {
        // Slot 4 of flag_value_id holds the logo's table id.
        m_spr_Logo.spriteName = FGetTableValue.Get_Union_Flag_string(m_info.flag_value_id[4], "res");
    }

    /// <summary>
    /// 更改Logo的颜色
    /// </summary>
    private void Update_Logo_Color()
    {
        // Channels are stored as 0 to 255, while Color takes 0 to 1, so 255, 128, 0 becomes 1,
        // about 0.502 and 0.
        m_spr_Logo.color = new Color(m_info.Logo_color[0] / 255f, m_info.Logo_color[1] / 255f, m_info.Logo_color[2] / 255f);
    }

    /// <summary>
    /// 更改旗子的形状
    /// </summary>
    private void Update_Flag_Shape()
    {
        // Slot 0 selects the shape. Its "res" name is the prefix of the four mask textures, name_1
        // to name_4.
        string _temp = FGetTableValue.Get_Union_Flag_string(m_info.flag_value_id[0], "res");
        for(int i = 0; i < 4; i++)
        {
            Material _tempMaterial = null;
            // Texture 0 takes texture 1's shader. Textures 1 to 3 then copy texture 0's new
            // material, so all four end up with texture 1's first shader.
            if (i == 0)
            {
                _tempMaterial = new Material(m_TEX_Flag[1].material.shader);
            }
            else
            {
                _tempMaterial = new Material(m_TEX_Flag[0].material.shader);
            }
            _tempMaterial.SetTexture("_Mask", ResourceMgr.Instance.Dic_TexTure[string.Format("{0}_{1}", _temp, (i + 1))]);
            m_TEX_Flag[i].material = _tempMaterial;
        }
        // Turning Flag1 off and on runs the disable and enable path of the textures under it after
        // their materials change.
        m_Flag1.SetActive(false);
        m_Flag1.SetActive(true);

    }

    /// <summary>
    /// 更改旗子的颜色
    /// </summary>
    private void Update_Flag_color()
    {
        // Slot 1 picks how two colors are laid over pieces 1 to 4. 201 uses color 1 on all of
        // them, 202 uses 1,2,1,2, 203 uses 1,1,2,2 and 204 uses 1,2,2,1. Any other id leaves the
        // colors as they are.
        switch(m_info.flag_value_id[1])
        {
            case 201:
                for(int i = 0; i < 4; i++)
                {
                    m_TEX_Flag[i].color = new Color(m_info.bg_color1[0] / 255f, m_info.bg_color1[1] / 255f, m_info.bg_color1[2] / 255f);
                }
                break;
            case 202:
                m_TEX_Flag[0].color = new Color(m_info.bg_color1[0] / 255f, m_info.bg_color1[1] / 255f, m_info.bg_color1[2] / 255f);
                m_TEX_Flag[1].color = new Color(m_info.bg_color2[0] / 255f, m_info.bg_color2[1] / 255f, m_info.bg_color2[2] / 255f);
                m_TEX_Flag[2].color = new Color(m_info.bg_color1[0] / 255f, m_info.bg_color1[1] / 255f, m_info.bg_color1[2] / 255f);
                m_TEX_Flag[3].color = new Color(m_info.bg_color2[0] / 255f, m_info.bg_color2[1] / 255f, m_info.bg_color2[2] / 255f);
                break;
            case 203:
                m_TEX_Flag[0].color = new Color(m_info.bg_color1[0] / 255f, m_info.bg_color1[1] / 255f, m_info.bg_color1[2] / 255f);
                m_TEX_Flag[1].color = new Color(m_info.bg_color1[0] / 255f, m_info.bg_color1[1] / 255f, m_info.bg_color1[2] / 255f);
                m_TEX_Flag[2].color = new Color(m_info.bg_color2[0] / 255f, m_info.bg_color2[1] / 255f, m_info.bg_color2[2] / 255f);
                m_TEX_Flag[3].color = new Color(m_info.bg_color2[0] / 255f, m_info.bg_color2[1] / 255f, m_info.bg_color2[2] / 255f);
                break;
            case 204:
                m_TEX_Flag[0].color = new Color(m_info.bg_color1[0] / 255f, m_info.bg_color1[1] / 255f, m_info.bg_color1[2] / 255f);
                m_TEX_Flag[1].color = new Color(m_info.bg_color2[0] / 255f, m_info.bg_color2[1] / 255f, m_info.bg_color2[2] / 255f);
                m_TEX_Flag[2].color = new Color(m_info.bg_color2[0] / 255f, m_info.bg_color2[1] / 255f, m_info.bg_color2[2] / 255f);
                m_TEX_Flag[3].color = new Color(m_info.bg_color1[0] / 255f, m_info.bg_color1[1] / 255f, m_info.bg_color1[2] / 255f);
                break;
            default:
                break;

        }
    }

    /// <summary>
    /// 获取旗子特效
    /// </summary>
    private void Update_Flag_FX()
    {
        // At 0 nothing has been shown yet, so there is nothing to hide.
        if(pre_Effect_id != 0)
        {
            List_Effect[pre_Effect_id].SetActive(false);
        }
        // Slot 6 must be one of the keys from 401 up that Set_Fx_RenQ_And_Scale added, or the
        // lookup throws.
        pre_Effect_id = m_info.flag_value_id[6];
        List_Effect[pre_Effect_id].SetActive(true);
    }


}
