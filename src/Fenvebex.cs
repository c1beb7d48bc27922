/*
 * Holds an account's login result and declares the operations a platform integration must provide,
 * plus shared helpers for those implementations. FenvebexUser carries user ID, token, user type
 * and link flags, and ToJson writes them as one flat JSON-style string. FenvebexBase leaves every
 * platform call abstract. Its protected helpers turn help metadata and tags into strings, map
 * event enums to event names, and check an event's argument array before it is sent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;


public class FenvebexUser
{
    public FenvebexUser()
    {

    
    
    }

		/**
		 * uid
		 */
		public string UserId{ get; set; }

		/**
		 * token
		 */
		public string Token{ get; set; }

		/**
		 * authResult
		 */
		public Dictionary<String, String> AuthResultDict{ get; set; }

		/**
		 * @see UserType
		 */
		public int UserType{ get; set; }

		/**
		 * new user or not
		 */
		public bool NewUser{ get; set; }

		/**
		 * has Link FaceBook or not
		 */
		public bool IsLinkedFaceBook{ get; set; }

		/**
		 * has Link GameCenter or not
		 */
		public bool IsLinkedGameCenter{ get; set; }

		/// <summary>
		/// Every value is wrapped in quotes and inserted unescaped, so bools appear as
		/// "True"/"False" and UserType 3 as "3". AuthResultDict is not written.
		/// </summary>
		public string ToJson()
		{
				return "{" + string.Format("\"uid\":\"{0}\",\"token\":\"{1}\",\"isLinkedFaceBook\":\"{2}\",\"isLinkedGameCenter\":\"{3}\",\"userType\":\"{4}\",\"newUser\":\"{5}\"", this.UserId, this.Token, this.IsLinkedFaceBook, this.IsLinkedGameCenter, this.UserType, this.NewUser) + "}";
		}
}

/// <summary>
/// Subclasses implement each abstract call. The protected helpers below only format or check data
/// and keep no state.
/// </summary>
public abstract class FenvebexBase{
			public abstract void Init(System.Collections.Generic.List<string> ids);
			
			public abstract void LoginGuest();
			
			public abstract void ShowQuarorioSwitchAccountView();

			public abstract void LogOut();
			
			public abstract void Bind(FenvebexBindType bindType);
			
			public abstract void SendEvent(FenvebexEventType eventName, string[] values,string token);
			
			public abstract void ShowHelpShiftFAQ(Dictionary<FenvebexHelpMeta, string> metas, List<FenvebexHelpTag> tags);
			
			public abstract void ShowWebView(string url);
			
			public abstract string GetDeviceInfo();
			
			public abstract void Pay(string id, string ext);
			
			public abstract void RePay(string ext);
			
			public abstract void GetFbName();
			
			public abstract void GetGcName();
			
			public abstract string GetIAP();
			
			public abstract string GetPayTable();
			
			/// <summary>
			/// Builds a JSON-style object keyed by the labels from GetMetaString. For example,
			/// ActorId→"7" and ServerId→"2" gives {"actor ID":"7","server ID":"2"}, in the
			/// dictionary's enumeration order. An empty dictionary gives {}. Values are inserted as
			/// they are.
			/// </summary>
			protected System.Text.StringBuilder GetStringBuilder(Dictionary<FenvebexHelpMeta, string> dic){
				StringBuilder builder = new StringBuilder ();
				// Stays true only until the first pair is written, so commas go between pairs and
				// never before the first.
				bool first = true;

				builder.Append ("{");
				foreach (KeyValuePair<FenvebexHelpMeta, string> entry in dic) {
					if(!first){
						builder.Append(",");
					}
					first = false;
					
					builder.Append ("\"");
					// A key with no label throws from GetMetaString, which stops the whole build.
					builder.Append (GetMetaString (entry.Key));
					builder.Append ("\"");
					
					
					builder.Append (":");
					builder.Append ("\"");
					builder.Append (entry.Value);
					builder.Append ("\"");
				}
				builder.Append ("}");
				return builder;
			}
			
			/// <summary>
			/// Joins the tags with commas and no brackets or quotes, each written by its enum
			/// ToString. Two tags give "A,B", one gives "A", and an empty list gives an empty
			/// builder.
			/// </summary>
			protected System.Text.StringBuilder GetStringBuilder(List<FenvebexHelpTag> values){
				StringBuilder builder = new StringBuilder ();

				for (int i = 0; i < values.Count; i++) {
					if(i>0){
						builder.Append(",");
					}
					builder.Append(values[i]);
				}

				return builder;
			}
			
			/// <summary>
			/// Maps each metadata key to the label used as its JSON key. Any value without a case
			/// throws, so a new enum member needs a case here.
			/// </summary>
			protected string GetMetaString(FenvebexHelpMeta meta){
				switch(meta){
				case FenvebexHelpMeta.ActorId:
					return "actor ID";
				case FenvebexHelpMeta.ActorName:
					return "actor name";
				case FenvebexHelpMeta.ServerId:
					return "server ID";
				case FenvebexHelpMeta.ActorLevel:
					return "actor Level";
				case FenvebexHelpMeta.VipLevel:
					return "VIP Level";
				case FenvebexHelpMeta.CreateTime:
					return "create time";
				case FenvebexHelpMeta.LastLoginTime:
					return "last login time";
				case FenvebexHelpMeta.IsEnterGame:
					return "isEnterGame";
				default:
					throw new Exception("Unsupport Type:"+meta);
				}
			}

			
			/// <summary>
			/// Maps event types to their event-name strings. Each "2" variant maps to its
			/// "immediately" or "item" name. Unlisted values throw.
			/// </summary>
			protected string GetEventTypeString(FenvebexEventType eventType)
			{
				switch (eventType) {
				case FenvebexEventType.RoleCreate:
						return "role_create";
				case FenvebexEventType.RoleLevelUp:
						return "role_levelup";
				case FenvebexEventType.VipLevelUp:
						return "vip_levelup";
				case FenvebexEventType.Purchase:
						return "Purchase";
				case FenvebexEventType.RoleLogin:
						return "role_login";
				case FenvebexEventType.StoryStep:
						return "story_step";
				case FenvebexEventType.NewBieGuideStep:
						return "newbie_guild_step";
				case FenvebexEventType.CityTileClar2:
						return "city_tile_immediately";
				case FenvebexEventType.CityTileClar:
						return "city_tile_clear";
				case FenvebexEventType.CityBuildingUpgrade2:
						return "city_building_immediately";
				case FenvebexEventType.CityBuildingUpgrade:
						return "city_building_upgrade";
				case FenvebexEventType.CityBuildingDestroy2:
						return "city_building_destory_item";
				case FenvebexEventType.CityBuildingDestroy:
						return "city_building_destory";
				case FenvebexEventType.TrainTroops:
						return "train_troops";
				case FenvebexEventType.OccupyRespoint:
						return "occupy_respoint";
				case FenvebexEventType.AttackMonster:
						return "attack_monster";
				case FenvebexEventType.AttackBarbarian:
						return "attack_barbarian";
				case FenvebexEventType.AttackUnionCity:
						return "attack_union_city";
				case FenvebexEventType.AttackPlayer:
						return "attack_player";
				case FenvebexEventType.UIOpenPanel:
						return "ui_open_panel";
				case FenvebexEventType.OnLineGift:
						return "online_gift";
				case FenvebexEventType.LoadingTime:
						return "loading_time";
				default:
					throw new Exception("Unsupport Type:"+eventType);
				}
			}
			
			/// <summary>
			/// Returns whether args has the exact count the event needs, with none null or empty.
			/// The first group needs two values and the second needs one. Every type named in
			/// GetEventTypeString falls in one of them, and any other type returns false. For
			/// example, RoleLogin with ["1","abc"] passes, but ["1"] fails. A null array throws on
			/// args.Length.
			/// </summary>
			protected bool CheckEvent(FenvebexEventType eventType, string[] args)
			{
				switch (eventType) {
				case FenvebexEventType.RoleCreate:
				case FenvebexEventType.RoleLogin:
				case FenvebexEventType.CityBuildingUpgrade:
				case FenvebexEventType.CityBuildingUpgrade2:
				case FenvebexEventType.TrainTroops:
				case FenvebexEventType.UIOpenPanel:
						// The length check runs first, so args[1] is read only when exactly two
						// values exist.
						return args.Length == 2 && !string.IsNullOrEmpty(args[0]) && !string.IsNullOrEmpty(args[1]);
				case FenvebexEventType.RoleLevelUp:
				case FenvebexEventType.VipLevelUp:
				case FenvebexEventType.Purchase:
				case FenvebexEventType.StoryStep:
				case FenvebexEventType.NewBieGuideStep:		
				case FenvebexEventType.CityTileClar:
				case FenvebexEventType.CityTileClar2:
				case FenvebexEventType.CityBuildingDestroy:
				case FenvebexEventType.CityBuildingDestroy2:
				
				case FenvebexEventType.OccupyRespoint:			
				case FenvebexEventType.AttackMonster:
				case FenvebexEventType.AttackBarbarian:
				case FenvebexEventType.AttackPlayer:
				case FenvebexEventType.AttackUnionCity:
				case FenvebexEventType.OnLineGift:
				case FenvebexEventType.LoadingTime:
						// Extra values fail too: ["5","x"] for RoleLevelUp returns false.
						return args.Length == 1 && !string.IsNullOrEmpty(args[0]);		
				default:
						return false;
				} 
			}
}
