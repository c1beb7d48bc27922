/*
 * Keeps the client's copy of the alliance barracks: donated and created counts for each arms type,
 * hire capacity, and the one batch currently counting down in creataData. Send_Barracks_Request
 * asks the server for the full state. Its response fills the dictionary and the list, sums the
 * totals, starts a countdown for a running batch and opens the barracks page. When a countdown
 * drops below zero while UpCreateArms is set, Send_Creat_Arms_Request credits the batch locally
 * and sends a create request. Creat_Arms_Response then stores the next batch from the server and
 * starts its countdown, or falls back to the last known entry. Donation counts change through a
 * server message or a local donation, and both paths publish the types that still hold donations.
 */
using System;
using System.Collections.Generic;

using proto.new_message;

public class AllianceBarracksData
{
    /// <summary>
    /// Created on first read of Instance and kept from then on; the private constructor makes
    /// Instance the only way to obtain one.
    /// </summary>
    private static AllianceBarracksData inst;

    /// <summary>
    /// barracksDatas holds one entry per armsId; barracks keeps entries in arrival order, and its
    /// last element is shown as creataData when nothing is in production. BarracksData is a struct,
    /// so each collection holds its own copy, and a change must be written to both to keep them in
    /// step.
    /// </summary>
    private Dictionary<uint, BarracksData> barracksDatas = new Dictionary<uint, BarracksData>();
    private List<BarracksData> barracks = new List<BarracksData>();
    /// <summary>
    /// Timer handles from TimerMgr. -1 means no timer is registered. A handle is removed before it
    /// is replaced, so only one countdown of each kind runs at a time; the info countdown also
    /// removes the create countdown, as both count down creataData.
    /// </summary>
    private int upArms = -1;
    private int upStart = -1;

    /// <summary>
    /// The batch counting down; armsId 0 means none, which makes Send_Creat_Arms_Request ignore the
    /// call.
    /// </summary>
    public BarracksData creataData;
    public HireData hireData;
    /// <summary>
    /// Set by a caller before Client_Update_Donate; armsId 0 means no local donation is pending,
    /// and that method resets it to 0 after applying it.
    /// </summary>
    public DonateArms ClientDonateArms;

    public struct BarracksData
    {
        public uint armsId;
        public uint donateNumber;
        public uint createnumber;
        /// <summary>
        /// Size of the batch in production, added to createnumber when its countdown ends.
        /// </summary>
        public uint newCreateNumber;
        public long createTimer;
    }

    public struct HireData
    {
        public uint cityId;
        public long curHire;
        public long maxHire;
    }

    public struct BarracksLog
    {
        public BarracksLogType logType;
        public string name;
        public uint armsId;
        public uint armsNumber;
        public long logTimer;
    }

    public struct DonateArms
    {
        public uint armsId;
        public int armsNumber;
    }

    private AllianceBarracksData()
    {
        UpDonateNun = false;
        UpCreateArms = false;
    }

    public static AllianceBarracksData Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new AllianceBarracksData();
            }

            return inst;
        }
    }

    /// <summary>
    /// When a caller passes its own callback to Send_Barracks_Request, the request goes out only if
    /// this is true; every send clears it.
    /// </summary>
    public bool UpDonateNun { get; set; }

    /// <summary>
    /// True from the moment the server returns a new batch until Send_Creat_Arms_Request runs, so
    /// an expired countdown sends at most one create request.
    /// </summary>
    public bool UpCreateArms { get; set; }

    public uint ArmsDonateNum { get; private set; }

    public uint ArmsCreateNum { get; private set; }

    private void AddBarracksData(BarracksData barracksData)
    {
        barracksDatas[barracksData.armsId] = barracksData;
        // Contains compares every struct field, so only an identical copy is skipped; an entry for
        // the same armsId with different counts is appended.
        if (!barracks.Contains(barracksData)) barracks.Add(barracksData);
        EventMgr.Instance.DispatchEvent(new CoreEvent<BarracksData>(ECoreEventType.EID_Alliance_Create_Arms_Over, barracksData));
    }

    public void Send_Barracks_Request(NetCall call = null)
    {
        // A call with no callback always sends and uses Barracks_Request_Response; a custom
        // callback is gated by UpDonateNun.
        if (call != null && !UpDonateNun) return;

        if (call == null)
        {
            call = Barracks_Request_Response;
        }

        UpDonateNun = false;

        byte[] _data = null;
        c2s_alliance_barracks_info_request _params = new c2s_alliance_barracks_info_request();
        _params.city_id = DataMgr.CCastleGuid;
        _data = Serialize.GetProtocolBuffer<c2s_alliance_barracks_info_request>(_params);

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_alliance_barracks_info_request, _data, call);
    }

    private void Barracks_Request_Response(byte[] msg)
    {
        s2c_alliance_barracks_info_response _params = Serialize.Gamelogic_Deserialize<s2c_alliance_barracks_info_response>(msg);

        if (_params.error_code == 0)
        {
            // Totals are rebuilt by summing every entry in the message, e.g. donations of 5 and 7
            // give ArmsDonateNum 12.
            ArmsDonateNum = 0;
            ArmsCreateNum = 0;
            int count = _params.barracks_info.Count;
            hireData = new HireData() { cityId = _params.city_id, curHire = _params.cur_hire, maxHire = _params.max_hire };
            for (int i = 0; i < count; i++)
            {
                AllianceBarracksInfo barracks_info = _params.barracks_info[i];
                var barracksData = new BarracksData()
                {
                    armsId = barracks_info.armsId,
                    createnumber = barracks_info.createnumber,
                    createTimer = barracks_info.createTimer,
                    donateNumber = barracks_info.donateNumber,
                    newCreateNumber = (uint)barracks_info.buildnumber
                };

                ArmsDonateNum += barracksData.donateNumber;
                ArmsCreateNum += barracksData.createnumber;

                // An entry whose createTimer is above zero becomes creataData with a fresh
                // countdown. Earlier timers of both kinds are removed first, so when several
                // entries are running, the last one in the message is the one counted down.
                if (barracksData.createTimer > 0)
                {
                    creataData = barracksData;
                    if(upStart != -1) TimerMgr.Instance.RemoveTimer(upStart);
                    if(upArms != -1) TimerMgr.Instance.RemoveTimer(upArms);
                    // The callback reads the field creataData, not this entry, so replacing
                    // creataData later changes what it counts down. Example: createTimer 2 becomes
                    // 1, then 0, then -1 on the third call, which returns false and, if
                    // UpCreateArms is set, sends the create request.
                    upStart = TimerMgr.Instance.AddTimer(() =>
                    {
                        creataData.createTimer -= 1;
                        if (creataData.createTimer < 0)
                        {
                            if (UpCreateArms) Send_Creat_Arms_Request();
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }, 0.0f, 1.0f, 0.0f);
                }

                // A repeated armsId overwrites the dictionary entry, while the list appends
                // another element.
                barracksDatas[barracks_info.armsId] = barracksData;
                barracks.Add(barracksData);
            }

            // armsId is unsigned, so this tests for 0: with no batch in production, the last list
            // entry is shown.
            if(creataData.armsId <= 0 && barracks.Count > 0)
            {
                creataData = barracks[barracks.Count - 1];
            }

            // The page opens only after a successful reply, so it reads data that is already
            // filled in.
            UIMgr.Instance.Open(EUIPage.UI_Alliance_Barracks, null);
        }
        else
        {
            Log.E(string.Format("Barracks Request Error Id Is {0}", _params.error_code));
        }
    }

    public void Send_Creat_Arms_Request()
    {
        if (creataData.armsId <= 0) return;
        UpCreateArms = false;
        creataData.createTimer = 0;
        // The finished batch is credited before the server answers, e.g. createnumber 10 with
        // newCreateNumber 5 becomes 15, and ArmsCreateNum grows by 5.
        creataData.createnumber += creataData.newCreateNumber;
        ArmsCreateNum += creataData.newCreateNumber;
        AddBarracksData(creataData);
        // Clearing armsId after the copy is stored makes a repeat call return early until
        // Creat_Arms_Response sets a new batch.
        creataData.armsId = 0;

        byte[] _data = null;
        c2s_alliance_barracks_create_arms_request _params = new c2s_alliance_barracks_create_arms_request();
        // The request carries no fields.
        _data = Serialize.GetProtocolBuffer<c2s_alliance_barracks_create_arms_request>(_params);

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_alliance_barracks_create_arms_request, _data, Creat_Arms_Response);
    }

    /// <summary>
    /// Reads the same info message as Barracks_Request_Response but merges only donation data:
    /// creation totals, creataData and timers are left alone, and no page is opened.
    /// </summary>
    public void Barracks_Update_Donate(byte[] msg)
    {
        s2c_alliance_barracks_info_response _params = Serialize.Gamelogic_Deserialize<s2c_alliance_barracks_info_response>(msg);

        if (_params.error_code == 0)
        {
            int count = _params.barracks_info.Count;
            List<BarracksData> list = new List<BarracksData>();
            for (int i = 0; i < count; i++)
            {
                AllianceBarracksInfo barracks_info = _params.barracks_info[i];
                BarracksData barracksData = new BarracksData()
                {
                    armsId = barracks_info.armsId,
                    createnumber = barracks_info.createnumber,
                    createTimer = barracks_info.createTimer,
                    donateNumber = barracks_info.donateNumber,
                    newCreateNumber = (uint)barracks_info.buildnumber
                };

                if(barracksData.donateNumber > 0)
                {
                    list.Add(barracksData);
                }

                if (barracksDatas.ContainsKey(barracksData.armsId))
                {
                    // The total moves by the difference between the old and new counts, e.g. old
                    // 20 and new 12 lower ArmsDonateNum by 8.
                    ArmsDonateNum -= barracksDatas[barracksData.armsId].donateNumber;
                    ArmsDonateNum += barracks_info.donateNumber;
                    barracksDatas[barracks_info.armsId] = barracksData;

                    // The list holds separate struct copies, so its matching element is replaced
                    // too.
                    int index = barracks.FindIndex(x=> x.armsId == barracksData.armsId);
                    if(index >= 0)
                    {
                        barracks[index] = barracksData;
                    }
                }
                else
                {
                    barracksDatas[barracks_info.armsId] = barracksData;
                    barracks.Add(barracksData);
                }
            }

            // Listeners receive only the types in this message that still have donations.
            EventMgr.Instance.DispatchEvent(new CoreEvent<List<BarracksData>>(ECoreEventType.EID_Alliance_Update_Donate, list));
        }
        else
        {
            Log.E(string.Format("Barracks Request Error Id Is {0}", _params.error_code));
        }
    }

    private void Creat_Arms_Response(byte[] msg)
    {
        s2c_alliance_barracks_create_arms_response _params = Serialize.Gamelogic_Deserialize<s2c_alliance_barracks_create_arms_response>(msg);

        if (_params.error_code == 0)
        {
            // A positive armsId means the server started a batch: creataData is replaced,
            // UpCreateArms is set and a countdown begins; otherwise the last list entry is shown.
            if(_params.armsId > 0)
            {
                UpCreateArms = true;
                creataData = new BarracksData() { armsId = (uint)_params.armsId, newCreateNumber = (uint)_params.createNumber, createTimer = _params.createTimer };
                if (upArms != -1) TimerMgr.Instance.RemoveTimer(upArms);
                upArms = TimerMgr.Instance.AddTimer(() =>
                {
                    creataData.createTimer -= 1;
                    if (creataData.createTimer < 0)
                    {
                        if (UpCreateArms) Send_Creat_Arms_Request();
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }, 1.0f, 1.0f, 0.0f);
            }
            else if(barracks.Count > 0)
            {
                creataData = barracks[barracks.Count - 1];
            }
            // Sent on every successful reply, carrying either the new batch or the fallback entry.
            EventMgr.Instance.DispatchEvent(new CoreEvent<BarracksData>(ECoreEventType.EID_Alliance_Create_Arms, creataData));
        }
        else
        {
            Log.E(string.Format("Creat Arms Error Id Is {0}", _params.error_code));
        }
    }

    public void Client_Update_Donate()
    {
        if (ClientDonateArms.armsId <= 0) return;

        var list = new List<BarracksData>();
        // Keys are copied first so the loop can write values back into the dictionary as it walks
        // them.
        List<uint> keyList = new List<uint>(barracksDatas.Keys);
        for (int i = 0; i < keyList.Count; i++)
        {
            BarracksData barracksData = barracksDatas[keyList[i]];
            if (barracksData.armsId == ClientDonateArms.armsId)
            {
                // Example: 30 held minus 10 donated leaves 20, and ArmsDonateNum drops by the same
                // 10.
                barracksData.donateNumber -= (uint)ClientDonateArms.armsNumber;
                ArmsDonateNum -= (uint)ClientDonateArms.armsNumber;
                barracksDatas[keyList[i]] = barracksData;
            }

            // Every type still above zero goes into the list, not only the changed one.
            if (barracksData.donateNumber > 0)
            {
                list.Add(barracksData);
            }
        }
        // Cleared so that a second call does nothing until a new donation is set.
        ClientDonateArms.armsId = 0;

        EventMgr.Instance.DispatchEvent(new CoreEvent<List<BarracksData>>(ECoreEventType.EID_Alliance_Update_Donate, list));
    }

    public void Send_Barracks_Log_Request()
    {

    }

    private void Barracks_Log_Request_Response(byte[] msg)
    {

    }

    /// <summary>
    /// Returns the types with donations left, in dictionary order, as a new list on each call.
    /// </summary>
    public List<BarracksData> GetDonateInfo()
    {
        var enumerator = barracksDatas.GetEnumerator();
        var list = new List<BarracksData>();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Value.donateNumber > 0)
            {
                list.Add(enumerator.Current.Value);
            }
        }
        return list;
    }

    /// <summary>
    /// Groups entries that hold any created or donated arms by their "lv" in the fight_arms config,
    /// e.g. two types at lv 3 share the list under key 3. uint.Parse throws if that config value is
    /// not a number.
    /// </summary>
    public Dictionary<uint, List<BarracksData>> GetBarracksData()
    {
        var enumerator = barracksDatas.GetEnumerator();
        var dict = new Dictionary<uint,List<BarracksData>>();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Value.createnumber <= 0 && enumerator.Current.Value.donateNumber <= 0) continue;
            List<BarracksData> list = null;
            uint lv = uint.Parse(ConfigMgr.Instance.getValue(enumerator.Current.Value.armsId, "lv", "fight_arms"));
            if (!dict.TryGetValue(lv, out list))
            {
                list = new List<BarracksData>();
                dict[lv] = list;
            }
            list.Add(enumerator.Current.Value);

        }
        return dict;
    }

    /// <summary>
    /// Build_Dic holds levels keyed by building type (see Add_Castle_Info), so the config row is
    /// chosen by that level. The result is the elapsed fraction: with time 60 and createTimer 15 it
    /// gives (60 - 15) / 60 = 0.75, and it rises above 1 once the countdown goes negative.
    /// </summary>
    public float GetCreateTimer()
    {
        // 联盟城市兵械厂Id
        int id = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[4u];
        // 联盟城市兵械厂配置时间
        float time = float.Parse(ConfigMgr.Instance.getValue(id, "time", "union_build_barracks"));
        return ((time - creataData.createTimer) / time);
    }

    /// <summary>
    /// Capacity is limit plus guard from the same config row, e.g. 100 and 20 give 120; GetGuardNum
    /// returns the guard part alone.
    /// </summary>
    public int GetUpperLimit()
    {
        int id = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[4u];
        int count = int.Parse(ConfigMgr.Instance.getValue(id, "limit", "union_build_barracks")) +
            int.Parse(ConfigMgr.Instance.getValue(id, "guard", "union_build_barracks"));
        return count;
    }

    public int GetGuardNum()
    {
        int id = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[4u];
        int count = int.Parse(ConfigMgr.Instance.getValue(id, "guard", "union_build_barracks"));
        return count;
    }
}
