/*
 * Declares protobuf-net contracts for task, daily-task, tarot, guide and story messages. Larger
 * messages nest smaller ones: Task holds EmpireTaskData entries, TarotCard holds TatotCipher
 * entries, and both DailyTaskBriefData and s2c_daily_task_response embed an optional TarotCard.
 * List fields in the responses carry Task, DailyTaskData or DailyTaskBriefData items. No class has
 * behaviour beyond property access, so the ProtoMember numbers and required or optional flags are
 * the entire contract, and any change must match the peer's schema.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace proto.new_message{
#region Messages

	[Serializable, ProtoContract(Name="EmpireTaskData")]
	public class EmpireTaskData : IExtensible
	{
		private uint _id;
		/// <summary>
		/// Optional with default 0, so an id of 0 is omitted and reads back as 0; need and cur
		/// below are required and are always written, even when 0.
		/// </summary>
		[DefaultValue((uint)0)]
		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
		public uint id
		{
			get { return this._id; }
			set { this._id = value; }
		}
		private int _need;
		/// <summary>
		/// need and cur are signed ints encoded as plain varints, so any negative value costs ten
		/// bytes on the wire.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="need", DataFormat = DataFormat.TwosComplement)]
		public int need
		{
			get { return this._need; }
			set { this._need = value; }
		}
		private int _cur;
		[ProtoMember(3, IsRequired = true, Name="cur", DataFormat = DataFormat.TwosComplement)]
		public int cur
		{
			get { return this._cur; }
			set { this._cur = value; }
		}
		/// <summary>
		/// No extension store: undeclared fields received for this message are dropped instead of
		/// preserved.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="Task")]
	public class Task : IExtensible
	{
		private uint _taskid;
		[ProtoMember(1, IsRequired = true, Name="taskid", DataFormat = DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return this._taskid; }
			set { this._taskid = value; }
		}
		private uint _taskState;
		[ProtoMember(2, IsRequired = true, Name="taskState", DataFormat = DataFormat.TwosComplement)]
		public uint taskState
		{
			get { return this._taskState; }
			set { this._taskState = value; }
		}
		/// <summary>
		/// Getter-only list: protobuf-net adds each incoming field 3 entry to it, with each
		/// EmpireTaskData written as its own length-delimited sub-message. Wire order is kept, but
		/// merging into an existing Task appends to its current entries.
		/// </summary>
		private readonly List<EmpireTaskData> _taskData = new List<EmpireTaskData>();
		[ProtoMember(3, Name="taskData", DataFormat = DataFormat.Default)]
		public List<EmpireTaskData> taskData
		{
			get { return this._taskData; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	/// <summary>
	/// The contract Name only affects schema export; on the wire, messages match by field numbers,
	/// so renaming the class or Name leaves the bytes unchanged.
	/// </summary>
	[Serializable, ProtoContract(Name="TatotCipher")]
	public class TatotCipher : IExtensible
	{
		private uint _cipherID;
		[ProtoMember(1, IsRequired = true, Name="cipherID", DataFormat = DataFormat.TwosComplement)]
		public uint cipherID
		{
			get { return this._cipherID; }
			set { this._cipherID = value; }
		}
		private uint _cipherState;
		[ProtoMember(2, IsRequired = true, Name="cipherState", DataFormat = DataFormat.TwosComplement)]
		public uint cipherState
		{
			get { return this._cipherState; }
			set { this._cipherState = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="TarotCard")]
	public class TarotCard : IExtensible
	{
		private uint _tarotID;
		[ProtoMember(1, IsRequired = true, Name="tarotID", DataFormat = DataFormat.TwosComplement)]
		public uint tarotID
		{
			get { return this._tarotID; }
			set { this._tarotID = value; }
		}
		/// <summary>
		/// Repeated field 2 of TarotCard; each TatotCipher is written as one nested entry, and an
		/// empty list writes nothing.
		/// </summary>
		private readonly List<TatotCipher> _cipher = new List<TatotCipher>();
		[ProtoMember(2, Name="cipher", DataFormat = DataFormat.Default)]
		public List<TatotCipher> cipher
		{
			get { return this._cipher; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="DailyTaskData")]
	public class DailyTaskData : IExtensible
	{
		private uint _taskid;
		[ProtoMember(1, IsRequired = true, Name="taskid", DataFormat = DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return this._taskid; }
			set { this._taskid = value; }
		}
		private uint _taskState;
		[ProtoMember(2, IsRequired = true, Name="taskState", DataFormat = DataFormat.TwosComplement)]
		public uint taskState
		{
			get { return this._taskState; }
			set { this._taskState = value; }
		}
	
		private string _reward;
		/// <summary>
		/// reward is a required string here but a required uint in DailyTaskBriefData. The two use
		/// different wire types, so a value cannot move between these fields without conversion.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="reward", DataFormat = DataFormat.Default)]
		public string reward
		{
			get { return this._reward; }
			set { this._reward = value; }
		}

		private int _totalTime;
		[ProtoMember(4, IsRequired = true, Name="totalTime", DataFormat = DataFormat.TwosComplement)]
		public int totalTime
		{
			get { return this._totalTime; }
			set { this._totalTime = value; }
		}
		private int _leftTime;
		/// <summary>
		/// Optional with default 0: a zero leftTime is not sent and a missing one reads as 0, so a
		/// reader cannot distinguish the two.
		/// </summary>
		[DefaultValue(0)]
		[ProtoMember(5, IsRequired = false, Name="leftTime", DataFormat = DataFormat.TwosComplement)]
		public int leftTime
		{
			get { return this._leftTime; }
			set { this._leftTime = value; }
		}
		private uint _cipherID;
		[DefaultValue((uint)0)]
		[ProtoMember(6, IsRequired = false, Name="cipherID", DataFormat = DataFormat.TwosComplement)]
		public uint cipherID
		{
			get { return this._cipherID; }
			set { this._cipherID = value; }
		}
		private string _special_reward = string.Empty;
		/// <summary>
		/// Matches DefaultValue(""), so an unset special_reward is omitted and reads back as
		/// string.Empty rather than null.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(7, IsRequired = false, Name="special_reward", DataFormat = DataFormat.Default)]
		public string special_reward
		{
			get { return this._special_reward; }
			set { this._special_reward = value; }
		}
		private uint _hero_id;
		/// <summary>
		/// Optional here, yet required in c2s_dailytask_op_request, where a hero_id of 0 is still
		/// written as field 4.
		/// </summary>
		[DefaultValue((uint)0)]
		[ProtoMember(8, IsRequired = false, Name="hero_id", DataFormat = DataFormat.TwosComplement)]
		public uint hero_id
		{
			get { return this._hero_id; }
			set { this._hero_id = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="DailyTaskBriefData")]
	public class DailyTaskBriefData : IExtensible
	{
		private uint _taskType;
		[ProtoMember(1, IsRequired = true, Name="taskType", DataFormat = DataFormat.TwosComplement)]
		public uint taskType
		{
			get { return this._taskType; }
			set { this._taskType = value; }
		}

		private int _leftFlush;
		[ProtoMember(2, IsRequired = true, Name="leftFlush", DataFormat = DataFormat.TwosComplement)]
		public int leftFlush
		{
			get { return this._leftFlush; }
			set { this._leftFlush = value; }
		}
		private uint _surplus;
		[ProtoMember(3, IsRequired = true, Name="surplus", DataFormat = DataFormat.TwosComplement)]
		public uint surplus
		{
			get { return this._surplus; }
			set { this._surplus = value; }
		}
		private uint _reward;
		[ProtoMember(4, IsRequired = true, Name="reward", DataFormat = DataFormat.TwosComplement)]
		public uint reward
		{
			get { return this._reward; }
			set { this._reward = value; }
		}
		private TarotCard _tarot;
		/// <summary>
		/// Optional nested TarotCard; left null, it is omitted, and a reader receiving no field 5
		/// keeps null, so a consumer must check it before reaching tarot.cipher.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name="tarot", DataFormat = DataFormat.Default)]
		public TarotCard tarot
		{
			get { return this._tarot; }
			set { this._tarot = value; }
		}
		private uint _doing;
		[DefaultValue((uint)0)]
		[ProtoMember(6, IsRequired = false, Name="doing", DataFormat = DataFormat.TwosComplement)]
		public uint doing
		{
			get { return this._doing; }
			set { this._doing = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

	[Serializable, ProtoContract(Name="c2s_task_request")]
	public class c2s_task_request : IExtensible
	{
		private string _reverse;
		/// <summary>
		/// The request's only field is a required string, written as key byte 0x0A (field 1, wire
		/// type 2 length-delimited) followed by its length and bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="reverse", DataFormat = DataFormat.Default)]
		public string reverse
		{
			get { return this._reverse; }
			set { this._reverse = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="s2c_task_response")]
	public class s2c_task_response : IExtensible
	{
		/// <summary>
		/// finish and doing are separate repeated fields 1 and 2 of the same Task type, so each
		/// Task lands in whichever list its field number arrived under.
		/// </summary>
		private readonly List<Task> _finish = new List<Task>();
		[ProtoMember(1, Name="finish", DataFormat = DataFormat.Default)]
		public List<Task> finish
		{
			get { return this._finish; }
		}

		private readonly List<Task> _doing = new List<Task>();
		[ProtoMember(2, Name="doing", DataFormat = DataFormat.Default)]
		public List<Task> doing
		{
			get { return this._doing; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

	[Serializable, ProtoContract(Name="s2c_task_change_ntf")]
	public class s2c_task_change_ntf : IExtensible
	{
		private readonly List<Task> _finish = new List<Task>();
		[ProtoMember(1, Name="finish", DataFormat = DataFormat.Default)]
		public List<Task> finish
		{
			get { return this._finish; }
		}
		private readonly List<Task> _doing = new List<Task>();
		[ProtoMember(2, Name="doing", DataFormat = DataFormat.Default)]
		public List<Task> doing
		{
			get { return this._doing; }
		}
		/// <summary>
		/// newData adds a third Task list as field 3; a notification with all three lists empty
		/// serializes to zero bytes.
		/// </summary>
		private readonly List<Task> _newData = new List<Task>();
		[ProtoMember(3, Name="newData", DataFormat = DataFormat.Default)]
		public List<Task> newData
		{
			get { return this._newData; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

	[Serializable, ProtoContract(Name="c2s_task_reward_request")]
	public class c2s_task_reward_request : IExtensible
	{
		private uint _taskid;
		[ProtoMember(1, IsRequired = true, Name="taskid", DataFormat = DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return this._taskid; }
			set { this._taskid = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="s2c_task_reward_response")]
	public class s2c_task_reward_response : IExtensible
	{
		private uint _taskid;
		/// <summary>
		/// The response echoes taskid as field 1 (key 0x08) and adds error_id as field 2 (key
		/// 0x10), and both are written even when 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="taskid", DataFormat = DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return this._taskid; }
			set { this._taskid = value; }
		}
		private uint _error_id;
		[ProtoMember(2, IsRequired = true, Name="error_id", DataFormat = DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return this._error_id; }
			set { this._error_id = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="c2s_daily_task_request")]
	public class c2s_daily_task_request : IExtensible
	{
		private uint _taskType;
		[ProtoMember(1, IsRequired = true, Name="taskType", DataFormat = DataFormat.TwosComplement)]
		public uint taskType
		{
			get { return this._taskType; }
			set { this._taskType = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="s2c_daily_task_response")]
	public class s2c_daily_task_response : IExtensible
	{
		private uint _taskType;
		[ProtoMember(1, IsRequired = true, Name="taskType", DataFormat = DataFormat.TwosComplement)]
		public uint taskType
		{
			get { return this._taskType; }
			set { this._taskType = value; }
		}
		private int _leftFlush;
		[ProtoMember(2, IsRequired = true, Name="leftFlush", DataFormat = DataFormat.TwosComplement)]
		public int leftFlush
		{
			get { return this._leftFlush; }
			set { this._leftFlush = value; }
		}
		/// <summary>
		/// Repeated DailyTaskData entries, each length-delimited; taskType and leftFlush above are
		/// always written, while this list writes nothing when empty.
		/// </summary>
		private readonly List<DailyTaskData> _taskData = new List<DailyTaskData>();
		[ProtoMember(3, Name="taskData", DataFormat = DataFormat.Default)]
		public List<DailyTaskData> taskData
		{
			get { return this._taskData; }
		}

		private uint _curTask;
		/// <summary>
		/// Optional with default 0, so a curTask of 0 is not sent and an absent one reads back as
		/// 0.
		/// </summary>
		[DefaultValue((uint)0)]
		[ProtoMember(4, IsRequired = false, Name="curTask", DataFormat = DataFormat.TwosComplement)]
		public uint curTask
		{
			get { return this._curTask; }
			set { this._curTask = value; }
		}
		private TarotCard _tarot;
		/// <summary>
		/// Same optional TarotCard as in DailyTaskBriefData; it stays null when the server omits
		/// field 5.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name="tarot", DataFormat = DataFormat.Default)]
		public TarotCard tarot
		{
			get { return this._tarot; }
			set { this._tarot = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="c2s_dailytask_op_request")]
	public class c2s_dailytask_op_request : IExtensible
	{
		private uint _taskType;
		/// <summary>
		/// All four request fields are required, so every op request writes taskType, taskid, op
		/// and hero_id even when any of them is 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="taskType", DataFormat = DataFormat.TwosComplement)]
		public uint taskType
		{
			get { return this._taskType; }
			set { this._taskType = value; }
		}
		private uint _taskid;
		[ProtoMember(2, IsRequired = true, Name="taskid", DataFormat = DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return this._taskid; }
			set { this._taskid = value; }
		}
		private uint _op;
		[ProtoMember(3, IsRequired = true, Name="op", DataFormat = DataFormat.TwosComplement)]
		public uint op
		{
			get { return this._op; }
			set { this._op = value; }
		}
		private uint _hero_id;
		[ProtoMember(4, IsRequired = true, Name="hero_id", DataFormat = DataFormat.TwosComplement)]
		public uint hero_id
		{
			get { return this._hero_id; }
			set { this._hero_id = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

	[Serializable, ProtoContract(Name="s2c_dailytask_op_response")]
	public class s2c_dailytask_op_response : IExtensible
	{
		private uint _taskType;
		[ProtoMember(1, IsRequired = true, Name="taskType", DataFormat = DataFormat.TwosComplement)]
		public uint taskType
		{
			get { return this._taskType; }
			set { this._taskType = value; }
		}
		private uint _taskid;
		[ProtoMember(2, IsRequired = true, Name="taskid", DataFormat = DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return this._taskid; }
			set { this._taskid = value; }
		}
		private uint _op;
		[ProtoMember(3, IsRequired = true, Name="op", DataFormat = DataFormat.TwosComplement)]
		public uint op
		{
			get { return this._op; }
			set { this._op = value; }
		}
		private uint _error_id;
		[ProtoMember(4, IsRequired = true, Name="error_id", DataFormat = DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return this._error_id; }
			set { this._error_id = value; }
		}
		/// <summary>
		/// Optional like leftTime in DailyTaskData: 0 is omitted and a missing field reads as 0.
		/// </summary>
		private int _leftTime;
		[DefaultValue(0)]
		[ProtoMember(5, IsRequired = false, Name="leftTime", DataFormat = DataFormat.TwosComplement)]
		public int leftTime
		{
			get { return this._leftTime; }
			set { this._leftTime = value; }
		}
		private string _special_reward = string.Empty;
		[DefaultValue("")]
		[ProtoMember(6, IsRequired = false, Name="special_reward", DataFormat = DataFormat.Default)]
		public string special_reward
		{
			get { return this._special_reward; }
			set { this._special_reward = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="c2s_dailytask_brief_request")]
	public class c2s_dailytask_brief_request : IExtensible
	{
		private int _extend;
		/// <summary>
		/// Optional with default 0 and the only member, so a request left at extend 0 serializes to
		/// an empty message of zero bytes.
		/// </summary>
		[DefaultValue(0)]
		[ProtoMember(1, IsRequired = false, Name="extend", DataFormat = DataFormat.TwosComplement)]
		public int extend
		{
			get { return this._extend; }
			set { this._extend = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="s2c_dailytask_brief_response")]
	public class s2c_dailytask_brief_response : IExtensible
	{
		/// <summary>
		/// Repeated DailyTaskBriefData entries under field 1; the property keeps the barefData
		/// spelling, which the Name attribute also uses.
		/// </summary>
		private readonly List<DailyTaskBriefData> _barefData = new List<DailyTaskBriefData>();
		[ProtoMember(1, Name="barefData", DataFormat = DataFormat.Default)]
		public List<DailyTaskBriefData> barefData
		{
			get { return this._barefData; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

	[Serializable, ProtoContract(Name="c2s_save_currentguide_request")]
	public class c2s_save_currentguide_request : IExtensible
	{
		private uint _currentcompleteid;
		/// <summary>
		/// Required uint, so currentcompleteid 0 is still sent as the two bytes 0x08 0x00.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="currentcompleteid", DataFormat = DataFormat.TwosComplement)]
		public uint currentcompleteid
		{
			get { return this._currentcompleteid; }
			set { this._currentcompleteid = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="s2c_save_currentguide_response")]
	public class s2c_save_currentguide_response : IExtensible
	{
		private uint _error_id;
		/// <summary>
		/// Required, so the response always carries an error_id, including 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="error_id", DataFormat = DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return this._error_id; }
			set { this._error_id = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="c2s_save_story_request")]
	public class c2s_save_story_request : IExtensible
	{
		private uint _story_id;
		/// <summary>
		/// The sole field is required, so even a story_id of 0 is written and the message is never
		/// empty on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="story_id", DataFormat = DataFormat.TwosComplement)]
		public uint story_id
		{
			get { return this._story_id; }
			set { this._story_id = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
#endregion
}
