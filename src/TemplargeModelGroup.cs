/*
 * Spawns a block of unit models in three rows when the group wakes and links each model to its own
 * attack position. Row a uses prefab 0, row b prefab 1 and row c prefab 2. Rows b and c share one
 * random attack speed. While a guide drama runs, each march start places a fire effect at
 * AttackTarget. The effects are kept in GuideDramaAmendMgr's FireEffGroup, so each target gets at
 * most one.
 */
using System.Collections.Generic;
using UnityEngine;

public class TemplargeModelGroup : MonoBehaviour
{
	public List<Transform> m_modlePos_a;
	public List<Transform> m_modlePos_b;
	public List<Transform> m_modlePos_c;

	/// <summary>
	/// Prefabs by row: index 0 near, 1 middle, 2 far; Awake needs at least three entries.
	/// </summary>
	public List<GameObject> aloneModelGroup = new List<GameObject>();

	/// <summary>
	/// Read in step with the matching m_modlePos list by index, so each list must hold at least as
	/// many entries as its row.
	/// </summary>
	public List<Transform> near_attackPos;
	public List<Transform> middle_attackPos;
	public List<Transform> far_attackPos;

	/// <summary>
	/// Point used both as the fire effect's position and as its key in FireEffGroup.
	/// </summary>
	public Vector3 AttackTarget;

    public marchinfo my_minfo;
    /// <summary>The troops of the march this group shows, as given by SerMarchInfo.</summary>
    public List<Army_Info> my_alist;

    public void SerMarchInfo(List<Army_Info> alist)
    {
        my_alist = alist;
    }

	private void Awake()
	{
		// Added here and removed in OnDestroy so a destroyed group stops handling march events.
		EventSysteam.MarchStartAttack += MarchStartAttackFunc;

		GameObject _goNearAloneModel;
		GameObject _goMiddleAloneModel;
		GameObject _goFarAloneModel;

        // With int arguments Random.Range returns 4 to 9, since the maximum is exclusive, so the
        // factor below ranges from 0.4 to 0.9; for example, 7 gives 0.7.
        float tmpDeviation = Random.Range(4, 10);
        float tmpDeviDation = tmpDeviation / 10;

        Debug.Log("#####################dddd" + tmpDeviDation);
		for(int i = 0; i < m_modlePos_a.Count; i++)
		{
			_goNearAloneModel = Instantiate(aloneModelGroup[0]) as GameObject;

			_goNearAloneModel.transform.parent = m_modlePos_a[i].transform;
			_goNearAloneModel.transform.localPosition = Vector3.zero;
			_goNearAloneModel.transform.localRotation = new Quaternion();
			_goNearAloneModel.transform.localScale = Vector3.one;
		
			//近战兵大兵团
			AloneModel _aloneModel = _goNearAloneModel.GetComponent<AloneModel>();
			// Near models get no SetAttackSpeed call; only the middle and far rows receive
			// tmpDeviDation.
			_aloneModel.MyFightPos = near_attackPos[i];
			_aloneModel.PosIndex = i;
		}

		for(int i = 0; i < m_modlePos_b.Count; i++)
		{	
			_goMiddleAloneModel = Instantiate(aloneModelGroup[1]) as GameObject;

			_goMiddleAloneModel.transform.parent = m_modlePos_b[i].transform;
			_goMiddleAloneModel.transform.localPosition = Vector3.zero;
			_goMiddleAloneModel.transform.localRotation = new Quaternion();
			_goMiddleAloneModel.transform.localScale = Vector3.one;

            AloneModel _aloneModel = _goMiddleAloneModel.GetComponent<AloneModel>();
			_aloneModel.MyFightPos = middle_attackPos[i];
			_aloneModel.PosIndex = i;
            _aloneModel.SetAttackSpeed(tmpDeviDation);
		}

		for(int i = 0; i < m_modlePos_c.Count; i++)
		{	
			_goFarAloneModel = Instantiate(aloneModelGroup[2]) as GameObject;

			_goFarAloneModel.transform.parent = m_modlePos_c[i].transform;
			_goFarAloneModel.transform.localPosition = Vector3.zero;
			// Far models are shrunk to 80% of the prefab size.
			_goFarAloneModel.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			_goFarAloneModel.transform.localRotation = new Quaternion();

            AloneModel _aloneModel = _goFarAloneModel.GetComponent<AloneModel>();
			_aloneModel.MyFightPos = far_attackPos[i];
			_aloneModel.PosIndex = i;
            _aloneModel.SetAttackSpeed(tmpDeviDation);
		}
	}

	void Start()
	{
	}

	void Update()
	{
	}

	public void OnDestroy()
	{
		EventSysteam.MarchStartAttack -= MarchStartAttackFunc;
	}


    private void MarchStartAttackFunc(marchinfo minfo)
    {
        // The marchinfo argument is ignored; effects spawn only while either guide drama flag is
        // set.
        if (GuideDramaAmendMgr.Is_GuideDAing || GuideDramaMgr.IsGuideDramaing)
        {
            CreatAmendEffectInDrama();
        }
    }

    //生成行军特效
    private void CreatAmendEffectInDrama()
    {
        // Checking first keeps one effect per target point; Add would throw on a repeated key.
        if (!GuideDramaAmendMgr.Instance.FireEffGroup.ContainsKey(AttackTarget))
        {
            GameObject _region = Instantiate(Resources.Load(MarchMgr.Instance.EffectPath + MarchMgr.Instance.EffectName_a)) as GameObject;
            _region.transform.localPosition = AttackTarget;
            _region.transform.localScale = Vector3.one;
            _region.transform.localRotation = new Quaternion();
            _region.transform.SetMaterialRenderQueue(4500);
            GuideDramaAmendMgr.Instance.FireEffGroup.Add(AttackTarget, _region);
        }
    }
}
