/*
 * Holds one protocol packet and its wire format: a 10-byte header of five little-endian 16-bit
 * fields (total size, protocol ID, flags, module ID, body length), then the body, then one
 * trailing byte. The outgoing constructor packs a body into that layout. On the receive side a
 * header-sized packet is unpacked, which replaces buffer with an empty body buffer for the socket
 * code to fill. Notify_byServer then routes a received packet's body to the handler for its
 * protocol ID.
 */
using System.Collections.Generic;
using UnityEngine;
public class MessagePacket
{
	/// <summary>
	/// For an outgoing packet, the total packed length; for a received one, the first header field.
	/// </summary>
	public int bufferSize;

	public int protocolID;

	public ushort nFlags;

	public ushort nModuleId;

	/// <summary>
	/// After PacketHeadUnpack, the body length without the trailing byte; after PacketHeadUnpack2,
	/// with it.
	/// </summary>
	public int bodyLength;

	/// <summary>
	/// Read cursor used by GetArr on whichever array is being parsed; CreateBuffer does not reset
	/// it.
	/// </summary>
	private int p;

	/// <summary>
	/// Appended after the body by PacketPack as the trailing byte.
	/// </summary>
	private byte b1;

	/// <summary>
	/// Body bytes received so far by SocketConnect; reset to 0 by CreateBuffer.
	/// </summary>
	public int bufferPoint;

	/// <summary>
	/// Holds only the header, only the body, or the whole packed packet, depending on the stage.
	/// </summary>
	public byte[] buffer;

	public NetCall callBack;

	/// <summary>
	/// Receive-side constructor: allocates bs zeroed bytes, such as HeadSize for a header.
	/// </summary>
	public MessagePacket(int bs)
	{
		this.CreateBuffer(bs);
	}

	/// <summary>
	/// Outgoing constructor. Example: a 20-byte body becomes a 31-byte buffer whose size field is
	/// 31 and whose length field is 20; nFlags and nModuleId are written with their current values.
	/// </summary>
	public MessagePacket(int proid, byte[] messagebody, NetCall nc)
	{
		// This preset is what PacketPack writes into the first header field; 11 is the 10-byte
		// header plus the trailing byte.
		this.bufferSize = messagebody.Length + 11;
		this.protocolID = proid;
		this.buffer = messagebody;
		this.PacketPack();
		this.callBack = nc;
	}

	/// <summary>
	/// Works on mp, not on this. Every packet goes to Raise_ServerResp and NotifyMargin first, then
	/// the switch hands mp.buffer, which by now holds only the body and trailing byte, to the
	/// handler for its ID. Unknown IDs are only logged.
	/// </summary>
	public void Notify_byServer(MessagePacket mp)
	{
		Log.D(string.Format("ProgressNotifyMsg  protocolID:{0}", mp.protocolID), new object[0]);
		EventSysteam.Raise_ServerResp(mp);
		MarginMgr.Instance.NotifyMargin(mp);

		switch (mp.protocolID)
		{
		case 2716:
			NetMgr.Instance.UINetKingdomMap.Recievemarching_Return_notify(mp.buffer);
			break;
		case 2707:
			NetMgr.Instance.UINetKingdomMap.Recievenew_mapobj_notify(mp.buffer);
			break;
		case 2708:
			NetMgr.Instance.UINetKingdomMap.s2c_change_mapobj_Notify(mp.buffer);
			break;
		case 2711:
			NetMgr.Instance.UINetKingdomMap.Update_March_Event_notify(mp.buffer);
			break;
		case 2715:
			NetMgr.Instance.UINetKingdomMap.Recieve_Map_Disappear_notify(mp.buffer);
			break;
		case 2724:
			NetMgr.Instance.UINetKingdomMap.s2c_move_out_castle_notify(mp.buffer);
			break;
		case 2725:
			NetMgr.Instance.UINetKingdomMap.s2c_move_in_castle_notify(mp.buffer);
			break;
		case 2726:
			NetMgr.Instance.UINetKingdomMap.s2c_move_self_castle_notify(mp.buffer);
			break;
		case 2719:
			NetMgr.Instance.UINetCastleMsg.Self_Marching_TimeOut_Notify(mp.buffer);
			break;
		case 2720:
			CityInner_Fire.Instance.Related_MarchInfo_Notify(mp.buffer);
			break;
		case 2733:
			NetMgr.Instance.UINetCastleMsg.March_Alarm_Notify(mp.buffer);
			break;
		case 2718:
			NetMgr.Instance.UINetCastleMsg.Receive_marchInfo_notify(mp.buffer);
			break;
		case 4104:
			ChatSytemData.Instance.Receive_Messager_By_Chat(mp.buffer);
			break;
		case 2734:
			ReconMgr.Instance.ChangeTimeNotify(mp.buffer);
			break;
		case 4106:
			// Chat history is handled only when LeagueID is nonzero; otherwise it is dropped.
			if (DataMgr.Instance.UserData.LeagueID > 0u)
			{
				ChatSytemData.Instance.Chat_History_Response(mp.buffer);
			}
			break;
		case 4102:
			ChatSytemData.Instance.Chat_Request_Response(mp.buffer);
			break;
		case 2722:
			NetMgr.Instance.UINetCastleMsg.Resource_DetailInfo_Response(mp.buffer);
			break;
		case 3506:
			NetMgr.Instance.UINetMsgTask.Task_Change_notify(mp.buffer);
			break;
		case 3302:
			HeroMgr.Instance.s2c_get_hero_response(mp.buffer);
			break;
		case 3304:
			HeroMgr.Instance.s2c_get_hero_equip_response(mp.buffer);
			break;
		case 3201:
			ItemMgr.Instance.GetPlayerItem_Response(mp.buffer);
			break;
		case 3203:
			ItemMgr.Instance.UseItem_Response(mp.buffer);
			break;
		case 4404:
		{
			// Deserialized here instead of in a handler: error_id 0 opens the reward page for
			// payid, and any other value only logs the error ID.
			proto.new_message.s2c_buy_gift_response_notify s2c_buy_gift_response_notify = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_buy_gift_response_notify>(mp.buffer);
			if (s2c_buy_gift_response_notify.error_id == 0u)
			{
				Debug.LogError("成功购买" + s2c_buy_gift_response_notify.payid);
				UIMgr.Instance.Open(EUIPage.UI_Buy_Gift_Reward, s2c_buy_gift_response_notify.payid);
			}
			else
			{
				Debug.LogError(string.Format("OnBuyGoldResp error id is {0}", s2c_buy_gift_response_notify.error_id));
			}
			break;
		}
		case 3508:
			DailyTaskMgr.Instance.Up_Daily_Task_Data(mp.buffer);
			break;
		case 4302:
			SystemDataMgr.Instance.Set_Target_System_Response(mp.buffer);
			break;
		case 4304:
			SystemDataMgr.Instance.Reform_System_Response(mp.buffer);
			break;
		case 4402:
			Log.W("Notify_ByServer MSG_ID_get_gift_list_response_notify 推送通知：" + mp.buffer.Length, new object[0]);
			TickMgr.Instance.RespGiftBag(mp.buffer);
			break;
		case 2814:
			NetMgr.Instance.UINetMagicMsg.Castle_magic_event_notify(mp.buffer);
			break;
		case 2815:
			NetMgr.Instance.UINetMagicMsg.Castle_magic_finish_prepare_notify(mp.buffer);
			break;
		case 2419:
			NetMgr.Instance.UINetAlliaceMsg.LeagueHelpCont_Response(mp.buffer);
			break;
		case 2420:
			NetMgr.Instance.UINetAlliaceMsg.LeagueHelp_TimeReduce_Notify(mp.buffer);
			break;
		case 2653:
			NetMgr.Instance.s2c_get_config_response(mp.buffer);
			break;
		case 2859:
			NetMgr.Instance.UINetMagicMsg.Get_Card_Help_Info_Response(mp.buffer);
			break;
		case 3008:
			NetMgr.Instance.UINetEmailMsgNew.New_mail_notify(mp.buffer);
			break;
		case 3220:
			NetMgr.Instance.UINetMsgTask.Show_Reward_notify(mp.buffer);
			break;
		case 2616:
			NetMgr.Instance.UINetCastleMsg.ReceiveInternal_timeout_notify(mp.buffer);
			break;
		case 1015:
			NetMgr.Instance.Login_Kick_Notify(mp.buffer);
			break;
		case 2624:
			NetMgr.Instance.UINetCastleMsg.Update_Attribute_Response(mp.buffer);
			break;
		case 4150:
			// Goes to the buffer overload of NotifyMargin, besides the packet call made before the
			// switch.
			MarginMgr.Instance.NotifyMargin(mp.buffer);
			break;
		case 2851:
			NetMgr.Instance.UINetCastleMsg.Get_BuffInfo_Response(mp.buffer);
			break;
		case 3224:
			ForgeDataMgr.Instance.GetEquipInfosResponse(mp.buffer);
			break;
		case 2641:
			NetMgr.Instance.UINetCastleMsg.Internal_OperateTime_Change_Notify(mp.buffer);
			break;
		case 3215:
			NetMgr.Instance.UINetCastleMsg.Get_RewardInfo_Response(mp.buffer);
			break;
		case 3211:
			ItemMgr.Instance.BuyItem_Response(mp.buffer);
			break;
		case 2628:
			NetMgr.Instance.UINetCastleMsg.ArmyInfo_Response(mp.buffer);
			break;
		case 3312:
			HeroMgr.Instance.s2c_hero_property_response(mp.buffer);
			break;
		case 2461:
			NetMgr.Instance.NetMsgAllianceCastle.Get_League_Castle_Response_Nty(mp.buffer);
			break;
		case 2465:
			NetMgr.Instance.NetMsgAllianceCastle.Get_League_Attribute_Response_Nty(mp.buffer);
			break;
		case 2508:
			NetMgr.Instance.NetMsgAllianceCastle.League_Technology_Base_Info_Response(mp.buffer);
			break;
		case 2742:
			BattleMassDataMgr.Instance.Battle_Mass_Message_Response(mp.buffer);
			break;
		case 2746:
			BattleMassDataMgr.Instance.Mass_Operation_Response(mp.buffer);
			break;
		case 2500:
			NetMgr.Instance.UINetCastleMsg.Add_Arrive_Notify(mp.buffer);
			break;
		case 2863:
			NetMgr.Instance.UINetMagicMsg.Get_Magic_Box_Info_Response(mp.buffer);
			Log.W("Notify_ByServer MSG_ID_Get_Magic_Box_Info_Request", new object[0]);
			// The magic-box handler always runs; TickMgr gets the data only when its Instance
			// evaluates true.
			if (TickMgr.Instance)
			{
				TickMgr.Instance.RespBoxInfo(mp.buffer);
			}
			break;
		case 4308:
			SystemDataMgr.Instance.System_Info_Response(mp.buffer);
			break;
		case 2868:
			NetMgr.Instance.UINetCastleMsg.UpCityBuffState(mp.buffer);
			break;
		case 4602:
			RelicsDataMgr.Instance.GetCityRelicsDataResponse(mp.buffer);
			break;
		case 4702:
			NetMgr.Instance.UIMsgActivity.Activity_Sign_Info_Response(mp.buffer);
			break;
		case 4717:
			LimitActivitiesData.Instance.UpLimitActivitiesInfoResponse(mp.buffer);
			break;
		default:
			Log.W(string.Format("=========收到未知推送=========  protoID:{0}", mp.protocolID), new object[0]);
			break;
		}
	}

	/// <summary>
	/// Resets bufferPoint, so a body receive starts at offset 0.
	/// </summary>
	private void CreateBuffer(int size)
	{
		this.bufferPoint = 0;
		this.buffer = new byte[size];
	}

	/// <summary>
	/// Reads the five fields through GetArr, moving p from 0 to 10 on a fresh packet, then replaces
	/// buffer with bodyLength+1 bytes while bodyLength stays without the trailing byte. Example:
	/// bodyLength 20 gives a 21-byte buffer.
	/// </summary>
	public void PacketHeadUnpack()
	{
		this.bufferSize = (int)this.ReadShort(this.GetArr(2, this.buffer));
		this.protocolID = (int)this.ReadShort(this.GetArr(2, this.buffer));
		this.nFlags = this.ReadShort(this.GetArr(2, this.buffer));
		this.nModuleId = this.ReadShort(this.GetArr(2, this.buffer));
		this.bodyLength = (int)this.ReadShort(this.GetArr(2, this.buffer));
		this.CreateBuffer(this.bodyLength + 1);
	}

	/// <summary>
	/// Same as PacketHeadUnpack, except the stored bodyLength is incremented so it equals the new
	/// buffer length.
	/// </summary>
	public void PacketHeadUnpack2()
	{
		this.bufferSize = (int)this.ReadShort(this.GetArr(2, this.buffer));
		this.protocolID = (int)this.ReadShort(this.GetArr(2, this.buffer));
		this.nFlags = this.ReadShort(this.GetArr(2, this.buffer));
		this.nModuleId = this.ReadShort(this.GetArr(2, this.buffer));
		this.bodyLength = (int)this.ReadShort(this.GetArr(2, this.buffer));
		this.bodyLength++;
		this.CreateBuffer(this.bodyLength);
	}

	/// <summary>
	/// Parses from a caller array holding header and body, copying the bodyLength+1 bytes after the
	/// header into buffer; an array shorter than that from p throws IndexOutOfRangeException.
	/// </summary>
	public void PacketHeadUnpack(byte[] _buffer)
	{
		this.bufferSize = (int)this.ReadShort(this.GetArr(2, _buffer));
		this.protocolID = (int)this.ReadShort(this.GetArr(2, _buffer));
		this.nFlags = this.ReadShort(this.GetArr(2, _buffer));
		this.nModuleId = this.ReadShort(this.GetArr(2, _buffer));
		this.bodyLength = (int)this.ReadShort(this.GetArr(2, _buffer));
		this.buffer = this.GetArr(this.bodyLength + 1, _buffer);
	}

	/// <summary>
	/// The length field is buffer.Length before packing, which is the body length. Afterwards
	/// buffer is the whole packet and bufferSize its length, so a second call would treat the
	/// packed packet as a body.
	/// </summary>
	public void PacketPack()
	{
		List<byte> list = new List<byte>();
		list.AddRange(this.WriteShort((ushort)this.bufferSize));
		list.AddRange(this.WriteShort((ushort)this.protocolID));
		list.AddRange(this.WriteShort(this.nFlags));
		list.AddRange(this.WriteShort(this.nModuleId));
		list.AddRange(this.WriteShort((ushort)this.buffer.Length));
		list.AddRange(this.buffer);
		list.Add(this.b1);
		this.buffer = list.ToArray();
		this.bufferSize = this.buffer.Length;
	}

	/// <summary>
	/// Copies length bytes of sarr starting at p and advances p, so successive calls read
	/// consecutive fields.
	/// </summary>
	private byte[] GetArr(int length, byte[] sarr)
	{
		byte[] array = new byte[length];
		for (int i = 0; i < length; i++)
		{
			array[i] = sarr[this.p];
			this.p++;
		}
		return array;
	}

	/// <summary>
	/// Big-endian: bytes {0x00,0x00,0x01,0x02} give 258.
	/// </summary>
	public int ReadInt32(byte[] i)
	{
		int num = 0;
		num |= ((int)i[0] & 255) << 24;
		num |= ((int)i[1] & 255) << 16;
		num |= ((int)i[2] & 255) << 8;
		return num | ((int)i[3] & 255);
	}

	/// <summary>
	/// Little-endian, low byte first: bytes {0x34,0x12} give 0x1234.
	/// </summary>
	public ushort ReadShort(byte[] i)
	{
		int num = 0;
		num |= ((int)i[1] & 255) << 8;
		return (ushort)(num | ((int)i[0] & 255));
	}

	/// <summary>
	/// Big-endian, the inverse of ReadInt32.
	/// </summary>
	public byte[] WriteInt32(int i)
	{
		return new byte[]
		{
			(byte)(i >> 24),
			(byte)(i >> 16 & 255),
			(byte)(i >> 8 & 255),
			(byte)(i & 255)
		};
	}

	/// <summary>
	/// Writes the low byte first, the inverse of ReadShort: 0x1234 becomes {0x34,0x12}.
	/// </summary>
	public byte[] WriteShort(ushort s)
	{
		int num;
		int num2;
		num2 = (num = (int)s);
		byte b = (byte)(num >> 8 & 255);
		byte b2 = (byte)(num2 & 255);
		return new byte[]
		{
			b2,
			b
		};
	}
}
